/*
 * Sends one text command to a TCP server and returns the reply as a string. CommandResponse drives
 * the flow: ShouldWaitForResponse decides whether to read at all, IsMultipleResponseExpected
 * decides whether one read is enough, and the command text picks the stop rule for multi-part
 * replies. Each call opens and closes its own connection.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Service.Tester
{
   
    public class Client
    {
        public static string Connect(string server, int port, CommandResponse commandResponse)
        {
            using (TcpClient client = new TcpClient(server, port))
            {
                Byte[] data = System.Text.Encoding.UTF8.GetBytes(commandResponse.Command);

                using (NetworkStream stream = client.GetStream())
                {
                    // Send the command
                    stream.Write(data, 0, data.Length);

                    if (!commandResponse.ShouldWaitForResponse) 
                    {
                        // When no reply is awaited, the call pauses three seconds before closing
                        // the connection, then returns an empty string.
                        System.Threading.Thread.Sleep(3000);
                        return "";
                    }
                    int bufferSize = 32768; 

                    data = new Byte[bufferSize];

                    String responseData = String.Empty;

                    while (true)
                    {
                        // Read waits for data and returns at most 32768 bytes. A result of 0 means
                        // the server closed the stream.
                        int bytes = stream.Read(data, 0, data.Length);
                        string intermediateResponse = System.Text.Encoding.UTF8.GetString(data, 0, bytes);
                        
                        // For a single reply, only the first chunk is read and returned. A closed
                        // stream gives an empty string here.
                        if (!commandResponse.IsMultipleResponseExpected)
                        {
                            responseData = intermediateResponse;
                            return responseData;
                        }

                        // A closed stream ends the loop with whatever has been gathered so far.
                        if (bytes == 0)
                        {
                            break;
                        }

                        // The branches are tested in this order, so a command containing
                        // E_PROG_A,2 follows that rule even if it contains another keyword. For a
                        // command matching none of them, chunks are not kept and reading continues
                        // until the server closes the stream, which returns an empty string.
                        if (commandResponse.Command.Contains("E_PROG_A,2"))
                        {
                            // E_PROG_A only returns with A_BUSY_E until it is done.
                            if (!intermediateResponse.Contains("A_BUSY_E"))
                            {
                                // Only the final chunk without A_BUSY_E is returned, and earlier
                                // busy chunks are dropped.
                                responseData = intermediateResponse;
                                break;
                            }
                        } 
                        else if (commandResponse.Command.Contains("E_ENABLED_A"))
                        {
                            //E_ENABLED_A doesn't wait for the autotest to complete to send its response. So the client just keeps reading until eventually
                            // the last set of data received contains "E_ENABLED_A", TEST_ON_T, 2" as the last line.
                            responseData += intermediateResponse;
                            // Only the latest chunk is checked. Its last line is split on commas,
                            // and a second field of "2" ends the read. For example, a chunk ending
                            // in "\r\nA,2" gives the fields A and 2, so the loop stops.
                            string[] responses = intermediateResponse.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                            string[] nextLastLine = (responses.LastOrDefault() ?? "").Split(',');
                            if (nextLastLine.Length > 1 && nextLastLine[1] == "2")
                            {
                                break;
                            }
                            // The same check runs again, splitting on \r alone, for replies whose
                            // lines end without \n.
                            responses = intermediateResponse.Split(new[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);
                            nextLastLine = (responses.LastOrDefault() ?? "").Split(',');
                            if (nextLastLine.Length > 1 && nextLastLine[1] == "2")
                            {
                                break;
                            }
                        }
                        else if (commandResponse.Command.Contains("E_RUN"))
                        {
                            // A chunk containing A_NO_PROG_E replaces anything gathered so far and
                            // ends the read.
                            if (intermediateResponse.Contains("A_NO_PROG_E"))
                            {
                                responseData = intermediateResponse;
                                break;
                            }
                            responseData += intermediateResponse;
                            string[] nextLastLine = null;
                            // The separator is chosen from all data gathered so far, but the
                            // terminator check still looks only at the latest chunk.
                            if (responseData.Contains("\r\n"))
                            {
                                string[] responses = intermediateResponse.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                nextLastLine = (responses.LastOrDefault() ?? "").Split(',');
                                if (nextLastLine.Length > 1 && nextLastLine[1] == "2")
                                {
                                    break;
                                }
                            }
                            else
                            {
                                string[] responses = intermediateResponse.Split(new[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);
                                nextLastLine = (responses.LastOrDefault() ?? "").Split(',');
                                if (nextLastLine.Length > 1 && nextLastLine[1] == "2")
                                {
                                    break;
                                }
                            }
                        }
                    }
                    return responseData;
                }
            }
        }
    }
}

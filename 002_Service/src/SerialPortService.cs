/*
 * Creates SerialPort objects with one configuration: 9600 baud, 8 data bits, one stop bit, no
 * parity, RTS handshake, "\n" line ending, UTF-8 and a 5000 ms write timeout. A port counts as the
 * expected instrument only if, after being opened and sent an identify command, it replies with a
 * matching identity line. GetDefault and InitPort mark a port that fails this probe by setting its
 * PortName to "InvalidPort", and both treat that same text as an unset input. Given no usable
 * name, GetDefault tries the system ports in name order and keeps the first one that answers.
 */
using Model;
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Text;
using System.Linq;

namespace Service
{
    public class SerialPortService
    {
        /// <summary>
        /// With a usable name, only that port is probed, and the returned object carries either
        /// that name or "InvalidPort".
        /// </summary>
        public static SerialPort GetDefault(string Port)
        {
            if (Port != "" && Port != null && Port != "InvalidPort")
            {
                string atPort = Port;
                SerialPort serialPort = new SerialPort();
                serialPort.BaudRate = 9600;
                serialPort.DataBits = 8;
                serialPort.StopBits = StopBits.One;
                serialPort.Handshake = Handshake.RequestToSend;
                serialPort.Parity = Parity.None;
                // ReadLine in IsPortAValidATPort splits the reply on this line ending.
                serialPort.NewLine = "\n"; //backward compability
                serialPort.Encoding = Encoding.UTF8;
                serialPort.WriteTimeout = 5000;
                serialPort.PortName = atPort;


                if (IsPortAValidATPort(serialPort))
                {
                    //ok
                }
                else
                {
                    serialPort.PortName = "InvalidPort";
                }

                return serialPort;


            }
            else
            {
                //if port is blank or null patch and initialize the first port that is found
                string[] ports = SerialPort.GetPortNames().OrderBy(x => x).ToArray();
                // OrderBy on strings uses the current culture's comparer, so "COM10" is tried
                // before "COM2".
                SerialPort serialPort = new SerialPort();
                serialPort.BaudRate = 9600;
                serialPort.DataBits = 8;
                serialPort.StopBits = StopBits.One;
                serialPort.Handshake = Handshake.RequestToSend;
                serialPort.Parity = Parity.None;
                serialPort.NewLine = "\n"; //backward compability
                serialPort.Encoding = Encoding.UTF8;
                serialPort.WriteTimeout = 5000;



                // Stops at the first port whose probe succeeds; each failure resets the name to
                // "InvalidPort" before the next attempt. If there are no ports, the loop is
                // skipped and PortName keeps SerialPort's default.
                foreach (string s in ports)
                {

                    serialPort.PortName = s;

                    if (IsPortAValidATPort(serialPort))
                    {
                        break;
                    }
                    else
                    {
                        serialPort.PortName = "InvalidPort";
                    }


                }

                return serialPort;
            }
        }

        /// <summary>
        /// Never scans, unlike GetDefault. A blank, null or "InvalidPort" name returns a port named
        /// "InvalidPort" with its other settings left at the SerialPort defaults.
        /// </summary>
        public static SerialPort InitPort(string Port)
        {
            SerialPort serialPort = new SerialPort();

            if (Port != "" && Port != null && Port != "InvalidPort")
            {
                string atPort = Port;
                {
                    serialPort.BaudRate = 9600;
                    serialPort.DataBits = 8;
                    serialPort.StopBits = StopBits.One;
                    serialPort.Handshake = Handshake.RequestToSend;
                    serialPort.Parity = Parity.None;
                    serialPort.NewLine = "\n"; //backward compability
                    serialPort.Encoding = Encoding.UTF8;
                    serialPort.WriteTimeout = 5000;
                    serialPort.PortName = atPort;


                    if (IsPortAValidATPort(serialPort))
                    {
                        //ok
                    }
                    else
                    {
                        serialPort.PortName = "InvalidPort";
                    }
                }
                return serialPort;


            }
            else
            {
                serialPort.PortName = "InvalidPort";
                return serialPort;
            }
        }

        /// <summary>
        /// Test if port is a valid AT port
        /// </summary>
        public static bool IsPortAValidATPort(SerialPort serialPort)
        {
            bool valid = false;
            using (SerialPort port = serialPort)
            {

                // ReadTimeout is copied from WriteTimeout (5000 ms for the ports built in this
                // class), then the port is opened and "$IDN\n" is written. Any failure to open or
                // write returns false.
                try
                {
                    //open port and write script
                    port.ReadTimeout = port.WriteTimeout;
                    port.Open();
                    port.Write("$IDN\n");
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }

                // The loop body runs at most once: after a 500 ms pause, no pending bytes returns
                // false at once; otherwise one line is read and the loop ends. A device that
                // starts replying later than 500 ms is therefore rejected.
                while (true)
                {
                    System.Threading.Thread.Sleep(500);
                    if (port.BytesToRead > 0)
                    {
                        // ReadLine blocks until "\n" arrives, so a partial reply with no newline
                        // waits at most ReadTimeout, after which the port is rejected.
                        string sReceived;
                        try
                        {
                            sReceived = port.ReadLine() + "\n";
                        }
                        catch (TimeoutException)
                        {
                            return false;
                        }

                        // Matches a fixed identity marker anywhere in the reply, ignoring case;
                        // any other reply leaves valid false.
                        if (sReceived.ToUpper().Contains("MELLATO"))
                        {
                            valid = true;
                        }
                        break;
                    }
                    else
                    {
                        //for establisment purposes 
                        return false;
                    }
                }
                //test is valid only if the identity string matched
            }
            return valid;
        }



    }
}

/*
 * Describes one command for Client.Connect. By default it neither waits for a reply nor expects
 * several replies.
 */
namespace Service.Tester
{
    public class CommandResponse
    {
        public CommandResponse()
        {
            IsMultipleResponseExpected = false;
            ShouldWaitForResponse = false;
        }
        public string Command { get; set; }
        public bool IsMultipleResponseExpected { get; set; }
        public bool ShouldWaitForResponse { get; set; }
    }
}

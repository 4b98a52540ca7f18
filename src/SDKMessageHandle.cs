/*
 * Applies one space-separated SDK message: login sets the user ID and openId from its next two
 * words, logout clears both, and any other first word changes nothing.
 */
namespace AssemblyCSharp
{
    /** The SDK's messages, space-separated: "login <userID> [<openId>]" and "logout". */
    public class SDKMessageHandle
    {
        public static void HandleMessage(string msg)
        {
            string[] parts = msg.Split(' ');
            switch (parts[0])
            {
                case "login":
                    // Absent words give "", so a bare login clears both values; words after the
                    // third are ignored.
                    ServerConfig.userID = parts.Length > 1 ? parts[1] : "";
                    SDKInterface.openId = parts.Length > 2 ? parts[2] : "";
                    break;
                case "logout":
                    ServerConfig.userID = "";
                    SDKInterface.openId = "";
                    break;
            }
        }
    }
}

/** What the game's servers give: the market, the server and the player's account. */
public class ServerConfig
{
    public static int market;
    public static int serverId;
    public static string sign = "";
    /** host:port of the game's center server */
    public static string center_server = "";
    public static string serverName = "";
    public static string userID = "";
}

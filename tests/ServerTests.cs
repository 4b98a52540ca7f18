using System.IO;
using Xunit;

public class ServerTests
{
    [Fact]
    public void PayThroughTheStatusService()
    {
        string output = Game.Start("ServerConfig.sign S7\nServerConfig.market 2780006\nServerConfig.userID u_1\nServerConfig.center_server 127.0.0.1:" + Game.downPort
            + "\nSDKPlatform.CUR_PLATFORM easouyyb\nSDKInterface.Pay 980\nSDKPlatform.CUR_PLATFORM qianyouyyb\nSDKInterface.Pay 980");
        Assert.Matches(@"SDK> Pay 1 980 S7_2780006_u_1_\d+ 98\n", output);
        Assert.DoesNotContain("SDK> Pay 1 980 S7|", output);
    }
}

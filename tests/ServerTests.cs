/*
 * Each test runs Game.Start on a script of setting and call lines, one per line, and checks the
 * text it returns, where each payment shows up as an "SDK> Pay" line. Center points the script at
 * Game.port or Game.downPort, and the tests expect requests to downPort to produce no payment or
 * report.
 */
using System.IO;
using Xunit;

public class ServerTests
{
    /// <summary>
    /// The trailing newline lets the next command be appended directly.
    /// </summary>
    private static string Center(int port)
    {
        return "ServerConfig.center_server 127.0.0.1:" + port + "\n";
    }

    [Fact]
    public void PayThroughTheStatusService()
    {
        string output = Game.Start("ServerConfig.sign S7\nServerConfig.market 2780006\nServerConfig.userID u_1\nPlayerData.data.nickname Bob\n" + Center(Game.port)
            + "SDKPlatform.CUR_PLATFORM easouyyb\nSDKInterface.Pay 980\nSDKPlatform.CUR_PLATFORM qianyouyyb\nSDKInterface.Pay 980\n" + Center(Game.downPort) + "SDKInterface.Pay 990");
        // easouyyb joins sign, market and userID with underscores, and 980 appears as both 980 and
        // 98.
        Assert.Matches(@"SDK> Pay 1 980 S7_2780006_u_1_\d+ 98\n", output);
        // qianyouyyb joins them with pipes and ends with the nickname.
        Assert.Matches(@"SDK> Pay 1 980 S7\|2780006\|\d+\|u_1 98 \d+ \d+ Bob\n", output);
        // This payment comes after the switch to downPort, so it must not appear.
        Assert.DoesNotContain("SDK> Pay 1 990", output);
    }

    [Fact]
    public void PayThroughAnOrderNumber()
    {
        string output = Game.Start("ServerConfig.userID u_1\nServerConfig.serverName A\nSDKInterface.openId o_1\nPlayerData.data.nickname Bob\n" + Center(Game.port)
            + "SDKPlatform.CUR_PLATFORM Vivo\nSDKInterface.Pay 980\nSDKPlatform.CUR_PLATFORM QuXun\nSDKInterface.Pay 980\n"
            + "SDKPlatform.CUR_PLATFORM yuedongquan\nSDKInterface.Pay 980");
        // Vivo, QuXun and yuedongquan each carry a 32-character order number.
        Assert.Matches(@"SDK> Pay \w{32} \w{32} 元宝 可购买游戏中道具 98 .* Bob A\n", output);
        Assert.Matches(@"SDK> Pay \w{32}\n", output);
        Assert.Matches(@"SDK> Pay 98 元宝 \w{32}\n", output);
    }

    [Fact]
    public void NoOrderPaysNothing()
    {
        string output = Game.Start("ServerConfig.userID u_1\nServerConfig.center_server 127.0.0.1:" + Game.port + "/elsewhere\nSDKPlatform.CUR_PLATFORM QuXun\nSDKInterface.Pay 980\n"
            + Center(Game.downPort) + "SDKPlatform.CUR_PLATFORM Vivo\nSDKInterface.Pay 980");
        Assert.DoesNotContain("SDK>", output);
        // The Vivo request to downPort fails and its callback URL is reported instead.
        Assert.Contains("请求订单错误--http://127.0.0.1:" + Game.downPort + "/jalsalor/api/pay_callback.php?r=vivo", output);
    }

    [Fact]
    public void RechargeReportNamesTheSavedSignAndDeletesIt()
    {
        string data = Game.dataPath + "/server.data";
        // The first run reports to downPort, so server.data stays.
        string output = Game.Start("ServerConfig.sign OLD\nSDKInterface.writeServerSignToLog\nServerConfig.sign NEW\nServerConfig.market 7\n"
            + "SDKInterface.SendMsgToPhp http://127.0.0.1:" + Game.downPort + "/report?id=1");
        Assert.True(File.Exists(data));
        output += Game.Start("SDKInterface.SendMsgToPhp http://127.0.0.1:" + Game.port + "/report?id=1\nSDKInterface.SendMsgToPhp http://127.0.0.1:" + Game.port + "/report?id=2");
        // The first report uses the saved sign, and the second, after the file is deleted, uses
        // the current one.
        Assert.Equal("recharge serverFlag=OLD market=7\nrecharge serverFlag=NEW market=7\n", output);
        Assert.False(File.Exists(data));
    }
}

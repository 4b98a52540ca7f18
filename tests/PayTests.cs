/*
 * Sets up an account and role through host lines, then checks market and channel rules and the
 * exact text each SDK call receives, read from the SDK> lines.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PayTests
{
    /// <summary>
    /// Spaces survive in values, so serverName is "A B"; role fields are set through PlayerData's
    /// single instance.
    /// </summary>
    private const string ROLE = "ServerConfig.sign S7\nServerConfig.market 1\nServerConfig.serverId 5\nServerConfig.serverName A B\n"
        + "PlayerData.data.roleId 42\nPlayerData.data.nickname Bob\nPlayerData.data.lvl 30\nPlayerData.data.sceneId 1\nPlayerData.data.factionVo.name G\n";

    [Fact]
    public void MarketSwitchesFollowTheirLists()
    {
        string output = Game.Start("ServerConfig.market 40030001\nSDKInterface.IsYYBLogin\nSDKInterface.IsNeedLoginOut\nSDKInterface.IsNeedShowCenter\nSDKInterface.IsAppStoreRate\n"
            + "ServerConfig.market 2220001\nSDKInterface.IsNeedShowCenter\nServerConfig.market 1520001\nSDKInterface.IsAppStoreRate\nServerConfig.market 1400001\nSDKInterface.IsYYBLogin");
        Assert.Equal("SDKInterface.IsYYBLogin = False\nSDKInterface.IsNeedLoginOut = True\nSDKInterface.IsNeedShowCenter = False\nSDKInterface.IsAppStoreRate = False\n"
            + "SDKInterface.IsNeedShowCenter = True\nSDKInterface.IsAppStoreRate = True\nSDKInterface.IsYYBLogin = True\n", output);
    }

    [Fact]
    public void PaySendsTheOrderStringAndSavesTheSign()
    {
        // Deleted first so the file read at 983 is the one this Pay writes.
        File.Delete(Game.dataPath + "/server.data");
        string output = Game.Start(ROLE + "SDKPlatform.CUR_PLATFORM LeWan\nSDKInterface.Pay 980");
        // Expects the nickname, serverId 5 and sign|market|roleId, "S7|1|42", among the Pay
        // arguments.
        Assert.Contains("SDK> Pay Bob 5 S7|1|42 98 980 207000010\n", output);
        Assert.Equal("S7", File.ReadAllLines(Game.dataPath + "/server.data")[0]);
    }

    [Fact]
    public void PayRules()
    {
        string output = Game.Start(ROLE + "SDKPlatform.CUR_PLATFORM syg\nSDKInterface.Pay 9\nSDKPlatform.CUR_PLATFORM ZSY\nSDKInterface.Pay 980\n"
            + "SDKPlatform.CUR_PLATFORM ycx19\nSDKInterface.sdkConfigVersion 1.1.3.0\nSDKInterface.Pay 980\nSDKInterface.sdkConfigVersion 1.1.5.0\nSDKInterface.Pay 980");
        Assert.Contains("SDK> Pay 0 S7|1\n", output);
        // Expects serverName's space turned into '-', giving A-B.
        Assert.Matches(@"SDK> Pay 5 A-B 42 Bob 98 S7\|1\|\d+\n", output);
        // The two ycx19 pays expect the same amounts, one with '|' separators and one with '_',
        // one for each sdkConfigVersion.
        Assert.Matches(@"SDK> Pay S7\|1\|\d+ 9800 0\n", output);
        Assert.Matches(@"SDK> Pay S7_1_\d+ 9800 0\n", output);
    }

    [Fact]
    public void CallsReachTheSdkWithTheirArgument()
    {
        // Exercises the host's argument splitting: Title and Some text go to two parameters,
        // copied text to one, and true is parsed to a bool printed as True.
        string output = Game.Start("SDKInterface.Login\nSDKInterface.Login qq\nSDKInterface.LoginOut\nSDKInterface.ShowCenter\nSDKInterface.ShieldPush true\n"
            + "SDKInterface.PopupDialog Title Some text\nSDKInterface.copyToClipboard copied text\nSDKInterface.GetChannelID");
        Assert.Equal("SDK> Login\nSDK> Login qq\nSDK> LoginOut\nSDK> ShowCenter\nSDK> ShieldPush True\nSDK> PopupDialog Title Some text\n"
            + "SDK> setClipboard copied text\nSDK> GetChannelID\n", output);
    }

    [Fact]
    public void CreateRoleOnItsChannelsUnlessTheMarketSkipsIt()
    {
        // Only yyw on market 1 is expected to reach the SDK; market 1760001 and channel uc print
        // nothing.
        Assert.Equal("SDK> createRole\n", Game.Start("ServerConfig.market 1\nSDKPlatform.CUR_PLATFORM yyw\nSDKInterface.createRole\n"
            + "ServerConfig.market 1760001\nSDKInterface.createRole\nServerConfig.market 1\nSDKPlatform.CUR_PLATFORM uc\nSDKInterface.createRole"));
    }

    [Fact]
    public void PlayerInfoReportsNoneForAPlaceholderNameAndLevelOneInScene60100()
    {
        // In scene 60100 with this nickname, huawei is expected to report level 1 and the name 无
        // in place of 30 and the nickname.
        string output = Game.Start(ROLE + "PlayerData.data.nickname 无名氏\nPlayerData.data.sceneId 60100\nSDKPlatform.CUR_PLATFORM huawei\n"
            + "SDKInterface.UpdatePlayerInfo\nPlayerData.data.sceneId 1\nPlayerData.data.nickname Bob\nPlayerData.data.factionVo.name\nSDKInterface.UpdatePlayerInfo");
        Assert.Contains("SDK> UpdatePlayerInfo 1 无 5 G\n", output);
        Assert.Contains("SDK> UpdatePlayerInfo 30 Bob 5 G\n", output);
    }

    [Fact]
    public void PlayerInfoRules()
    {
        // Set directly because ROLE without its guild line leaves the name unset; 无 is then
        // expected as the guild.
        PlayerData.getInstance().data.factionVo.name = null;
        string empty = Game.Start(ROLE.Replace("PlayerData.data.factionVo.name G\n", "") + "SDKPlatform.CUR_PLATFORM huawei\nSDKInterface.UpdatePlayerInfo");
        Assert.Contains("SDK> UpdatePlayerInfo 30 Bob 5 无\n", empty);
        string output = Game.Start(ROLE + "SDKPlatform.CUR_PLATFORM AnySDK\nSDKInterface.IsCreateRole true\nSDKInterface.UpdatePlayerInfo\nSDKInterface.UpdatePlayerInfo\n"
            + "SDKPlatform.CUR_PLATFORM JiuBang\nSDKInterface.UpdatePlayerInfo\nSDKPlatform.CUR_PLATFORM ljapp\nSDKInterface.UpdatePlayerInfo");
        // With IsCreateRole true, two AnySDK calls are expected to give one CreateRole line but
        // two UpdatePlayerInfo lines.
        Assert.Equal(1, output.Split("SDK> CreateRole 42 Bob 30 5 A-B\n").Length - 1);
        Assert.Equal(2, output.Split("SDK> UpdatePlayerInfo 42 Bob 30 5 A-B\n").Length - 1);
        // Expected from JiuBang: '&'-joined fields with serverName's space kept and the guild
        // last.
        Assert.Contains("SDK> UpdatePlayerInfo Bob&30&5&A B&0&0&G\n", output);
        // An enterServer line is expected, then a createRole line, with only non-SDK lines between
        // them.
        Assert.Matches("SDK> UpdatePlayerInfo enterServer 42 Bob [^\n]*\n(?:[^S].*\n)*SDK> UpdatePlayerInfo createRole 42 Bob ", output);
        Assert.DoesNotContain("SDK>", Game.Start("SDKPlatform.CUR_PLATFORM mumayi\nSDKInterface.UpdatePlayerInfo"));
    }

    [Fact]
    public void LevelOnTheListedChannelsUnlessTheMarketSkipsIt()
    {
        // Level 30 reaches the SDK on yyw with market 1; market 1760001 and channel mumayi are
        // expected to skip it.
        string output = Game.Start("ServerConfig.market 1\nSDKPlatform.CUR_PLATFORM yyw\nSDKInterface.UpdateLevel 30\nServerConfig.market 1760001\nSDKInterface.UpdateLevel 31\n"
            + "ServerConfig.market 1\nSDKPlatform.CUR_PLATFORM mumayi\nSDKInterface.UpdateLevel 32");
        Assert.Contains("SDK> UpdateLevel 30\n", output);
        Assert.DoesNotContain("SDK> UpdateLevel 31", output);
        Assert.DoesNotContain("SDK> UpdateLevel 32", output);
    }

    [Fact]
    public void PrintReachesTheLog()
    {
        // Print's single parameter takes the whole rest, and it is expected as a log line with no
        // SDK> prefix.
        Assert.Equal("hello log\n", Game.Start("SDKInterface.Print hello log"));
    }
}

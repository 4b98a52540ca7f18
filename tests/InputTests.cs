/*
 * Drives exit, the back key, the stick, key presses and SDK messages through host lines, and
 * asserts the printed output and the static state they leave.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class InputTests
{
    [Fact]
    public void ExitOpensThePopupWhileAGiftDayIsAhead()
    {
        ExitTipsPopup.instance = null;
        string gift = "LoginGiftDataCenter.loginDay 2\nLoginGiftDataCenter.lastGiftDay 7\n";
        // loginDay 2 is below lastGiftDay 7 and the level is test, so Exit is expected to open the
        // popup and print nothing.
        Assert.Equal("", Game.Start(gift + "Application.loadedLevelName test\nSDKInterface.Exit"));
        Assert.NotNull(ExitTipsPopup.instance);
        // With the popup already shown, a second Exit is expected to reach the SDK.
        Assert.Equal("SDK> Exit\n", Game.Start("SDKInterface.Exit"));
        ExitTipsPopup.instance = null;
        // Level main exits despite a gift ahead; loginDay 7 equals lastGiftDay, so no gift is
        // ahead and Exit reaches the SDK again.
        Assert.Equal("SDK> Exit\nSDK> Exit\n", Game.Start(gift + "Application.loadedLevelName main\nSDKInterface.Exit\n"
            + "Application.loadedLevelName test\nLoginGiftDataCenter.loginDay 7\nSDKInterface.Exit"));
        Assert.Null(ExitTipsPopup.instance);
    }

    [Fact]
    public void BackKeyExitsOncePerDebounce()
    {
        // A press also runs one FixedUpdate. The second press comes 10 frames after the first exit
        // and is expected to be ignored; the press at 926 comes 12 frames after, since static
        // state carries across Starts, and is expected to exit.
        string wait = string.Concat(Enumerable.Repeat("send FixedUpdate\n", 9));
        Assert.Equal("SDK> Exit\n", Game.Start("Application.loadedLevelName main\npress Escape\n" + wait + "press Escape"));
        Assert.Equal("SDK> Exit\n", Game.Start("send FixedUpdate\npress Escape"));
    }

    [Fact]
    public void StickMovesUnlessTheNpcDialogIsOpen()
    {
        NpcTalkPopup.instance = null;
        // The dialog opened by show is expected to block OnMove 1 1, leaving the earlier position;
        // OnPress 0 logs its key and leaves the dialog closed.
        Assert.Equal("新游按键事件:0\nJoystick.position = (0.5, -0.25)\n", Game.Start("send OnMove 0.5 -0.25\nNpcTalkPopup.show\nsend OnMove 1 1\nsend OnPress 0\nJoystick.position"));
        Assert.Null(NpcTalkPopup.instance);
    }

    [Fact]
    public void KeysReachThePanelsAndTheHub()
    {
        List<string> heard = new List<string>();
        // Handlers added to the shared hub stay registered for later tests.
        AppFacade.getInstance().RegisterHandler("change_monster", body => heard.Add("change_monster"));
        AppFacade.getInstance().RegisterHandler("doTask", body => heard.Add("doTask " + body));
        ExpPanel.isShow = false;
        // Key 5 toggles the exp panel and bottom bar while icons show, and is expected to do
        // nothing when they don't; the first OnPress 8, before TaskCell.show 7, is expected to
        // notify nothing.
        string output = Game.Start("MainPanel.isShowIconState true\nsend OnPress 0\nsend OnPress 5\nExpPanel.isShow\nMainPanel.isShowBottom\nsend OnPress 5\n"
            + "ExpPanel.isShow\nMainPanel.isShowBottom\nMainPanel.isShowIconState false\nsend OnPress 5\nExpPanel.isShow\nsend OnPress 6\nsend OnPress 8\nTaskCell.show 7\nsend OnPress 8");
        Assert.Equal("ExpPanel.isShow = True\nMainPanel.isShowBottom = False\nExpPanel.isShow = False\nMainPanel.isShowBottom = True\nExpPanel.isShow = False\n",
            Regex.Replace(output, "新游按键事件:\\d\n", ""));
        Assert.Equal(new[] { "change_monster", "doTask 7" }, heard);
    }

    [Fact]
    public void MessagesLogInAndOut()
    {
        // The empty message is expected to print and change nothing.
        string output = Game.Start("send OnMessage login u_9 o_9\nServerConfig.userID\nSDKInterface.openId\nsend OnMessage\nsend OnMessage logout\nServerConfig.userID\nSDKInterface.openId");
        Assert.Equal("login u_9 o_9\nServerConfig.userID = u_9\nSDKInterface.openId = o_9\nlogout\nServerConfig.userID = \nSDKInterface.openId = \n", output);
    }
}

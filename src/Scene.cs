using System;
using System.Collections.Generic;
using UnityEngine;

/** The direction the SDK's stick gives. */
public class Joystick
{
    public static Vector2 position;
}

public class MoveUtil
{
    /** The player can't move while the NPC dialog is open. */
    public static bool canMove()
    {
        return NpcTalkPopup.instance == null;
    }
}

/** The NPC dialog; instance is the open one, null when none. */
public class NpcTalkPopup
{
    public static NpcTalkPopup instance;
    private static NpcTalkPopup popup;

    public static NpcTalkPopup getInstance()
    {
        if (popup == null) popup = new NpcTalkPopup();
        return popup;
    }

    public void show()
    {
        instance = this;
    }

    /** The dialog's click closes it. */
    public void Click(GameObject go)
    {
        instance = null;
    }
}

/** The popup that offers the login gift on exit; instance is null until it is shown. */
public class ExitTipsPopup
{
    public static ExitTipsPopup instance;
    private static ExitTipsPopup popup;

    public static ExitTipsPopup getInstance()
    {
        if (popup == null) popup = new ExitTipsPopup();
        return popup;
    }

    public void show()
    {
        instance = this;
    }
}

/** The login-gift state from the game's server. */
public class LoginGiftDataCenter
{
    public static int loginDay;
    /** the last day of the cycle that has a gift */
    public static int lastGiftDay;

    public static bool HasNextDayGifts()
    {
        return loginDay < lastGiftDay;
    }
}

/** The game's notification hub: each notification goes to the handlers registered for its name. */
public class AppFacade
{
    private static AppFacade instance;
    private Dictionary<string, List<Action<object>>> handlers = new Dictionary<string, List<Action<object>>>();

    public static AppFacade getInstance()
    {
        if (instance == null) instance = new AppFacade();
        return instance;
    }

    private AppFacade()
    {
        RegisterHandler("showExpPanel", ExpPanel.showExpPanel);
        RegisterHandler("hideExpPanel", ExpPanel.hideExpPanel);
        RegisterHandler("hideOrShowBottom", MainPanel.hideOrShowBottom);
    }

    public void RegisterHandler(string name, Action<object> handler)
    {
        if (!handlers.ContainsKey(name)) handlers[name] = new List<Action<object>>();
        handlers[name].Add(handler);
    }

    public void SendNotification(string name, object body = null)
    {
        List<Action<object>> list;
        if (!handlers.TryGetValue(name, out list)) return;
        foreach (Action<object> handler in list) handler(body);
    }
}

public class ExpPanel
{
    public static bool isShow = false;

    public static void showExpPanel(object body)
    {
        isShow = true;
    }

    public static void hideExpPanel(object body)
    {
        isShow = false;
    }
}

public class MainPanel
{
    /** whether the function icons show */
    public static bool isShowIconState = true;
    public static bool isShowBottom = true;

    /** true shows the bottom bar, false hides it */
    public static void hideOrShowBottom(object show)
    {
        isShowBottom = (bool)show;
    }
}

/** The main panel's task cell, once the game puts it on screen. */
public class TaskCell
{
    public static TaskCell Instance;
    public int taskId;

    public static void show(int taskId)
    {
        Instance = new TaskCell();
        Instance.taskId = taskId;
    }

    /** The cell's click asks the hub to run its task. */
    public void onClick(GameObject go)
    {
        AppFacade.getInstance().SendNotification("doTask", taskId);
    }
}

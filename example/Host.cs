// The start: plays the hosts' part, Unity and the SDK's Java side, on typed lines.
//   Type.member value    sets a static field (a path such as PlayerData.data.nickname walks on)
//   Type.member          prints it, or calls a method with no arguments
//   Type.method args     calls a static method, or the method of the type's single instance
//   send Method text     the Java side's UnitySendMessage to SDKInterface's object
//   press Key            the key is down for one frame, then a FixedUpdate runs
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads commands one line at a time and applies them to the game's static state by reflection; a
/// line that throws is reported and the next line still runs.
/// </summary>
public class Host
{
    /// <summary>
    /// Every visibility, static and instance, so lookups also reach private members such as
    /// getInstance or an instance field.
    /// </summary>
    private const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

    public static void Main(string[] args)
    {
        // Set before Create and before any line, so files the game saves land in this folder;
        // PayTests reads server.data from it.
        Application.persistentDataPath = args.Length > 0 ? args[0] : Directory.CreateTempSubdirectory("sdk").FullName;
        // Runs on every Main; BridgeTests expects a later Create line to add neither a second
        // persistent object nor a second Init call.
        SDKInterface.Create();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Run(string line)
    {
        line = line.Trim();
        if (line == "" || line.StartsWith("#")) return;
        // Splits at the first space only, so the rest keeps its spaces: ServerConfig.serverName A
        // B stores "A B".
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        try
        {
            if (words[0] == "send")
            {
                // send OnMessage login u_9 o_9 calls OnMessage with "login u_9 o_9"; with no text
                // the method gets "".
                string[] message = rest.Split(' ', 2);
                SDKInterface.Instance.gameObject.SendMessage(message[0], message.Length > 1 ? message[1] : "");
            }
            else if (words[0] == "press")
            {
                Input.pressed.Add(Enum.Parse<KeyCode>(rest));
                SDKInterface.Instance.gameObject.SendMessage("Update");
                // Cleared before FixedUpdate, so GetKeyDown is true only inside that one Update;
                // an unknown key name throws in Enum.Parse and is reported.
                Input.pressed.Clear();
                SDKInterface.Instance.gameObject.SendMessage("FixedUpdate");
            }
            else Call(words[0], rest);
        }
        catch (Exception e)
        {
            // GetBaseException unwraps the TargetInvocationException that reflective calls throw,
            // so the game's own message shows.
            Console.WriteLine("can't read \"" + line + "\": " + e.GetBaseException().Message);
        }
    }

    private static void Call(string path, string rest)
    {
        string[] names = path.Split('.');
        Type type = FindType(names[0]);
        object target = null;
        for (int i = 1; i < names.Length; i++)
        {
            // Overloads or same-named members can all match; the stable sort puts public ones
            // first, and properties count as public.
            MemberInfo member = type.GetMember(names[i], ALL).OrderBy(m => IsPublic(m) ? 0 : 1).FirstOrDefault();
            if (member == null) throw new MissingMemberException(type.Name, names[i]);
            // An instance member with no target yet uses the type's single instance; after a field
            // or property step, that value is the target. PlayerData.data.nickname Bob: data comes
            // from getInstance(), then nickname is set on that RoleData.
            if (target == null && !IsStatic(member)) target = SingleInstance(type);
            bool last = i == names.Length - 1;
            if (member is MethodInfo method)
            {
                if (!last) throw new ArgumentException(names[i] + " is a method");
                ParameterInfo[] ps = method.GetParameters();
                // At most one piece per parameter, so the last takes the remaining text:
                // PopupDialog Title Some text gives "Title" and "Some text".
                string[] args = rest == "" ? new string[0] : rest.Split(' ', ps.Length);
                // Parameters with no word take their declared default value.
                object result = method.Invoke(target, ps.Select((p, k) => k < args.Length ? Parse(args[k], p.ParameterType) : p.DefaultValue).ToArray());
                if (method.ReturnType != typeof(void)) Console.WriteLine(path + " = " + result);
                return;
            }
            FieldInfo field = member as FieldInfo;
            PropertyInfo property = member as PropertyInfo;
            Type memberType = field != null ? field.FieldType : property.PropertyType;
            if (last && rest != "")
            {
                object value = Parse(rest, memberType);
                if (field != null) field.SetValue(target, value); else property.SetValue(target, value);
                return;
            }
            target = field != null ? field.GetValue(target) : property.GetValue(target);
            // Null prints as null, as BridgeTests expects for sdkConfigVersion; an empty string
            // prints nothing after "= ".
            if (last) Console.WriteLine(path + " = " + (target ?? "null"));
            // The next step looks members up on the declared type, not on the runtime type of the
            // value.
            type = memberType;
        }
    }

    private static Type FindType(string name)
    {
        // Matches the simple name in the game's assembly, then in the engine's, ignoring
        // namespaces, so SDKPlatform is found inside AssemblyCSharp; the first match wins.
        Type type = new[] { typeof(SDKInterface).Assembly, typeof(GameObject).Assembly }
            .SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name);
        if (type == null) throw new ArgumentException("no type " + name);
        return type;
    }

    /** the type's one instance: getInstance(), or a static Instance or instance of its own type */
    private static object SingleInstance(Type type)
    {
        // getInstance wins over the fields: NpcTalkPopup.show runs on the popup getInstance
        // returns, even while its instance field is null.
        MethodInfo getInstance = type.GetMethod("getInstance", ALL);
        if (getInstance != null) return getInstance.Invoke(null, null);
        FieldInfo field = type.GetField("instance", ALL) ?? type.GetField("Instance", ALL);
        if (field != null) return field.GetValue(null);
        // A type with none of these fails here, and Run reports the line.
        return type.GetProperty("Instance", ALL).GetValue(null);
    }

    private static object Parse(string text, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, text);
        // Invariant culture, so 0.5 reads the same in every locale; bools accept true or True.
        return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
    }

    private static bool IsPublic(MemberInfo m)
    {
        // Used only to order matches; properties rank as public whatever their accessors.
        return m is MethodInfo method ? method.IsPublic : m is FieldInfo field ? field.IsPublic : true;
    }

    private static bool IsStatic(MemberInfo m)
    {
        if (m is MethodInfo method) return method.IsStatic;
        if (m is FieldInfo field) return field.IsStatic;
        // A property counts as static when its getter is, private getters included.
        return ((PropertyInfo)m).GetGetMethod(true).IsStatic;
    }
}

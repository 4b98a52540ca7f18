/** The player's role, as the game's server sends it. */
public class RoleData
{
    public int roleId;
    public string nickname = "";
    public int lvl;
    public int vipType;
    public int career;
    public int sceneId;
    public FactionVo factionVo = new FactionVo();
    public MoneyData moneyData = new MoneyData();

    /** the guild's name, held by factionVo */
    public string league_name
    {
        get { return factionVo.name; }
    }
}

public class FactionVo
{
    public string name;
}

public class MoneyData
{
    public int gold;
}

public class PlayerData
{
    private static PlayerData instance;
    public RoleData data = new RoleData();

    public static PlayerData getInstance()
    {
        if (instance == null) instance = new PlayerData();
        return instance;
    }
}

/** The player's role in the scene: the same RoleData that PlayerData holds. */
public class RolePlayer
{
    private static RolePlayer instance;

    public static RolePlayer getInstance()
    {
        if (instance == null) instance = new RolePlayer();
        return instance;
    }

    public RoleData roleData
    {
        get { return PlayerData.getInstance().data; }
    }
}

/// <summary>
/// manager the data from service module
/// </summary>
public class GameStateData
{
    public GameStateData ()
	{
	}

    public static bool GameDataInit = false;
		
}

/*
 * The native SDK's activity handler as the game keeps it: the flag the game shares with it, whether the main
 * screen has been set up (cleared when the game returns to the login). Nothing native reads it on this desktop.
 */
public static class ActivityHandler
{
    public static bool IsMainInit = false;
}

/*
 * Declares no overrides, so only inherited base command behavior runs.
 */
using UnityEngine;

public class CommandOpenRewardPacket : BaseCommand
{
    public CommandOpenRewardPacket()
    {

    }
}

/*
 * Declares a BaseCommand subclass with no property type or overrides.
 */
using UnityEngine;

public class CommandCounterAtt : BaseCommand
{
    public CommandCounterAtt()
    {

    }
}

using System.Collections.Generic;

public interface ICommand
{
    object Calculate(int TargetId, params object[] Params);

	void ExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params);

	void ClearState(Unit Target);
}

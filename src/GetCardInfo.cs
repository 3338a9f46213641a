/// <summary>
/// Adds no fields of its own; it carries only BaseInfo's target, tip type and data under a separate
/// type.
/// </summary>
public class GetCardInfo : BaseInfo
{
}

/// <summary>
/// Contract with one member returning a two-dimensional string array whose layout each implementer
/// defines.
/// </summary>
public interface BaseProtocol
{
    string[,] GetOrder();
}

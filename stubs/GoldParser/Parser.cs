// Stand-in for the GOLD parser engine's Parser class, which the SourceLineReadCallback delegate in
// src/GoldParser/GoldParser.cs names. No member of it is called, so it is empty.
namespace GoldParser
{
    /// <summary>
    /// Stand-in for the GOLD parser engine.
    /// </summary>
    public class Parser
    {
    }
}

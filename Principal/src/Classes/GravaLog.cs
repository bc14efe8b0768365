/*
 * Holds only a fixed log file path, and no code here reads or writes it.
 */
using System.Runtime.CompilerServices;

namespace Principal.Classes
{
    public class GravaLog
    {
        string caminho = @"C:\temp\log.txt";
    }
}

// Stands in for ACBrLib: namespaces that the code names only in using lines. Each holds one
// internal marker type so that the namespace exists in the assembly.
namespace ACBrLib
{
    internal static class Marcador { }
}

namespace ACBrLib.Core.CTe
{
    internal static class Marcador { }
}

namespace ACBrLib.Core.Config
{
    internal static class Marcador { }
}

namespace ACBrLib.Core.MDFe
{
    internal static class Marcador { }
}

namespace ACBrLib.Core.Module
{
    internal static class Marcador { }
}

namespace ACBrLib.Core.NFSe
{
    internal static class Marcador { }
}

namespace ACBrLib.Core.NFeDFe
{
    internal static class Marcador { }
}

namespace ACBrLib.MDFe
{
    internal static class Marcador { }
}

namespace ACBrLib.PIXCD
{
    internal static class Marcador { }
}

namespace ACBrLib.ETQ.EnumsNS
{
    internal static class Marcador { }
}

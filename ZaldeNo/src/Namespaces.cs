// Namespaces that using lines of this part name and that hold nothing the code calls.
namespace EmissaoNFCe { }
namespace ModernFormDesigner { }
namespace ZaldeNo.Aplicacoes.Cadastros { }
namespace ZaldeNo.Classes { }
namespace ZaldeNo.SaveTicket { }
namespace Principal.Aplicacoes.AnaliseFinanceira { }
namespace Principal.Aplicacoes.PridetecCopia { }
namespace Principal.Aplicacoes.Relatorios { }
namespace Principal.Classes.Helpers { }
namespace Principal.Classes.Teste { }
namespace Principal.Relatorios.Lucro { }
namespace Principal.Relatorios.NFCe { }

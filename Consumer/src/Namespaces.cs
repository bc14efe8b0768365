// Namespaces that using lines of this part name and that hold nothing the code calls.
namespace AdmFiscal.Classss.NFC_e { }
namespace Consumer.Formularios.Cadastros { }
namespace Consumer.Formularios.Delivery { }
namespace Consumer.Formularios.Whats { }
namespace Consumer.Properties { }
namespace ConsumerFiscal { }
namespace ExtensionMethods { }
namespace Search { }

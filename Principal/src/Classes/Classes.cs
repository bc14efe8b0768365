/*
 * Declares plain data holders with no behaviour: three classes with no members, and a family of
 * REGISTRO classes. Each REGISTRO class repeats the same thirty auto-properties in the same order
 * and adds one more, typed by the TITULORETORNO class with the same number suffix. The REGISTRO
 * classes share no base class or interface, so code that reads their common properties must name
 * each concrete type. Nothing here checks values or requires any call order, and every property
 * keeps its type's default until a caller assigns it. The using directive lets the Boolean
 * properties compile, because that name is System.Boolean, while string and int are keywords.
 */
using System;

namespace Principal.Classes
{
    /// <summary>
    /// Informativo has no fields or properties, so an instance carries nothing but its identity and
    /// its type.
    /// </summary>
    public class Informativo
    {
    }

    /// <summary>
    /// Instrucoes is likewise empty; new Instrucoes() gives an object whose only distinguishing
    /// trait is its type.
    /// </summary>
    public class Instrucoes
    {
    }

    /// <summary>
    /// Mensagem is a separate empty class, not an alias of the two above, so a Mensagem cannot be
    /// passed where an Informativo or Instrucoes is expected.
    /// </summary>
    public class Mensagem
    {
    }
    /// <summary>
    /// REGISTRO1 is a mutable set of public auto-properties with no constructor logic. A fresh
    /// instance has null strings, 0 integers, false for IndicadorContinuidade and the default value
    /// of TITULORETORNO1 until each one is set.
    /// </summary>
    public class REGISTRO1
    {
        /// <summary>
        /// The setters accept any string, including null and empty. Nothing in the class checks
        /// length, format or content.
        /// </summary>
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        /// <summary>
        /// Starts at 0. HTTP status codes run from 100 to 599, so a 0 here comes either from the
        /// default or from an explicit assignment of 0, never from a real status.
        /// </summary>
        public int HTTPResultCode { get; set; }
        /// <summary>
        /// An int keeps no leading zeros: parsing "0012" stores 12. A caller that needs fixed width
        /// must pad when formatting, e.g. 12.ToString("D4") gives "0012".
        /// </summary>
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        /// <summary>
        /// Plain int with no link to ProximoIndice; the class never computes one from the other.
        /// </summary>
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        /// <summary>
        /// Boolean is the same type as bool, so this defaults to false, and an unset flag cannot be
        /// told apart from one set to false.
        /// </summary>
        public Boolean IndicadorContinuidade { get; set; }
        /// <summary>
        /// Only a string. The class does not parse it or keep it in step with the other properties,
        /// so its text can disagree with them.
        /// </summary>
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        /// <summary>
        /// The property has the same name as its type, which C# allows. Its starting value is the
        /// default of TITULORETORNO1.
        /// </summary>
        public TITULORETORNO1 TITULORETORNO1 { get; set; }
    }

    /// <summary>
    /// REGISTRO10 repeats REGISTRO1's thirty shared properties, but the two types are unrelated, so
    /// one cannot be cast to the other. Moving data between them means copying each property by
    /// hand.
    /// </summary>
    public class REGISTRO10
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        /// <summary>
        /// Date and time are kept as text with no parsing, so any format or value is stored.
        /// Ordering two values with string comparison matches time order only when both use the
        /// same fixed-width layout.
        /// </summary>
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO10 TITULORETORNO10 { get; set; }
    }

    /// <summary>
    /// REGISTRO11 does not override Equals or GetHashCode. Two instances with identical property
    /// values therefore compare unequal with == and act as distinct keys in a dictionary.
    /// </summary>
    public class REGISTRO11
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        /// <summary>
        /// As a string this keeps leading zeros exactly as given, unlike the int Header_Agencia,
        /// where "0012" would become 12.
        /// </summary>
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO11 TITULORETORNO11 { get; set; }
    }

    /// <summary>
    /// REGISTRO12 does not override ToString, so printing an instance yields the type name
    /// Principal.Classes.REGISTRO12 rather than any property values.
    /// </summary>
    public class REGISTRO12
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        /// <summary>
        /// int tops out at 2147483647. In an unchecked context, adding 1 to that value wraps to
        /// -2147483648, and nothing here guards the range.
        /// </summary>
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO12 TITULORETORNO12 { get; set; }
    }

    /// <summary>
    /// All setters are public and none uses a lock. An instance filled on one thread while read on
    /// another can be seen with some properties set and others still at defaults.
    /// </summary>
    public class REGISTRO13
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        /// <summary>
        /// The version is text, so ordinal comparison puts "1.10" before "1.9" because '1' sorts
        /// before '9' at the third character. Numeric ordering needs parsing first.
        /// </summary>
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO13 TITULORETORNO13 { get; set; }
    }

    /// <summary>
    /// REGISTRO14 has only the compiler-supplied parameterless constructor. An object initializer
    /// such as new REGISTRO14 { HTTPResultCode = 200 } fills chosen properties and leaves the rest
    /// at defaults.
    /// </summary>
    public class REGISTRO14
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        /// <summary>
        /// A string rather than System.Uri, so malformed text is stored without error. Any consumer
        /// must validate it before use.
        /// </summary>
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO14 TITULORETORNO14 { get; set; }
    }

    /// <summary>
    /// No REGISTRO15 accessor reads or writes another property, so setting one never changes any
    /// other.
    /// </summary>
    public class REGISTRO15
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        /// <summary>
        /// ControleData and ControleHora are two independent strings. Nothing ensures both are set
        /// together, and combining them into one moment is left to the reader.
        /// </summary>
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO15 TITULORETORNO15 { get; set; }
    }

    /// <summary>
    /// Like its siblings, REGISTRO16 uses auto-properties with compiler-generated backing fields.
    /// Adding validation means swapping one for an explicit field and setter while keeping the same
    /// name and type, so callers still compile.
    /// </summary>
    public class REGISTRO16
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        /// <summary>
        /// Holds text, not an Exception object, so no stack trace or inner exception is kept unless
        /// it is written into the string.
        /// </summary>
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO16 TITULORETORNO16 { get; set; }
    }

    /// <summary>
    /// REGISTRO17 is not sealed and none of its properties is virtual. A derived class can add
    /// members but cannot override these accessors.
    /// </summary>
    public class REGISTRO17
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        /// <summary>
        /// Stored as given. The class neither generates this value nor checks it for uniqueness.
        /// </summary>
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO17 TITULORETORNO17 { get; set; }
    }

    /// <summary>
    /// REGISTRO18 is a class, so assigning an instance to a second variable shares one object, and
    /// a change made through either variable shows through both.
    /// </summary>
    public class REGISTRO18
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        /// <summary>
        /// Free text with no uniqueness or format check. Two instances may carry the same value.
        /// </summary>
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO18 TITULORETORNO18 { get; set; }
    }

    /// <summary>
    /// REGISTRO19 holds both the int HTTPResultCode and the string CodRetorno, and nothing in the
    /// class relates them, so they can disagree.
    /// </summary>
    public class REGISTRO19
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO19 TITULORETORNO19 { get; set; }
    }

    /// <summary>
    /// REGISTRO2 has the same shared set. Its number suffix only decides the type of its last
    /// property, here TITULORETORNO2.
    /// </summary>
    public class REGISTRO2
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        /// <summary>
        /// Nothing limits the range, so negative values such as -1 are accepted as readily as
        /// positive ones.
        /// </summary>
        public int ProximoIndice { get; set; }
        public TITULORETORNO2 TITULORETORNO2 { get; set; }
    }

    /// <summary>
    /// A serializer that maps JSON member names to property names, such as System.Text.Json, can
    /// fill the thirty shared properties of REGISTRO20 from the same text it uses for any sibling.
    /// Only the last property's name and type differ.
    /// </summary>
    public class REGISTRO20
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        /// <summary>
        /// Defaults to false. A serialized payload that omits this member leaves it false rather
        /// than marking it unknown.
        /// </summary>
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO20 TITULORETORNO20 { get; set; }
    }

    /// <summary>
    /// Testing two REGISTRO21 instances for equal content means comparing all thirty-one properties
    /// one by one, since the class supplies no comparison of its own.
    /// </summary>
    public class REGISTRO21
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        /// <summary>
        /// Holds raw text, so an embedded JSON document is treated as one string value and is not
        /// expanded into this object's properties.
        /// </summary>
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO21 TITULORETORNO21 { get; set; }
    }

    /// <summary>
    /// REGISTRO22 stores the same thirty shared values as every sibling. Only its last property is
    /// typed TITULORETORNO22.
    /// </summary>
    public class REGISTRO22
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        /// <summary>
        /// Shares the int range and default of 0 with the other index properties. A 0 here may mean
        /// unset or a real first index.
        /// </summary>
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO22 TITULORETORNO22 { get; set; }
    }

    /// <summary>
    /// REGISTRO23 follows the same layout. Because there is no common base, a helper that reads
    /// Header_Usuario from several REGISTRO types needs one overload per type or reflection.
    /// </summary>
    public class REGISTRO23
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        /// <summary>
        /// Stored verbatim with no trimming, so values differing only in surrounding spaces count
        /// as different strings.
        /// </summary>
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        public TITULORETORNO23 TITULORETORNO23 { get; set; }
    }

    /// <summary>
    /// REGISTRO24 matches the others in all thirty shared properties. Its last property holds a
    /// TITULORETORNO24 value.
    /// </summary>
    public class REGISTRO24
    {
        public string CodRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleRetorno { get; set; }
        public string Excecao { get; set; }
        public int HTTPResultCode { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Data_Hora { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Id_Processo { get; set; }
        public int Header_Indice { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Versao { get; set; }
        public string IDCodBarras { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDNossoNum { get; set; }
        public string IDURL { get; set; }
        public Boolean IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }
        /// <summary>
        /// Starts at the default of TITULORETORNO24 until assigned. Like in every sibling, nothing
        /// sets it from the other properties.
        /// </summary>
        public TITULORETORNO24 TITULORETORNO24 { get; set; }
    }

}

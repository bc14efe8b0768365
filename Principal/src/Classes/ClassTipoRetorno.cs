/*
 * Declares sixteen mutable data classes: REGISTRO3, REGISTRO4 and REGISTRO26 through REGISTRO39.
 * None has methods, a declared constructor or validation. Each has the same thirty-one
 * auto-properties in the same order, and they differ only in the one member whose name and type
 * are the TITULORETORNO class with the same number. The classes share no base type or interface,
 * so code that handles them must name each class separately, and a member added to one is not
 * present on the others. Every string and nested member starts as null, every int as zero and the
 * bool as false until something assigns it. No member carries a serializer attribute, so if
 * Newtonsoft.Json, which is imported here, reads or writes these objects, it matches JSON members
 * by property name alone, and renaming a property changes that mapping.
 */
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json;
using Principal.Classes;
using RestSharp;

namespace Principal.Classes
{
    /// <summary>
    /// Pairs the shared return, control and header fields with one TITULORETORNO26 object. Nothing
    /// in the class ties the nested object to the flat fields, so either can be null or set
    /// independently of the other.
    /// </summary>
    public class REGISTRO26
    {
        /// <summary>
        /// A plain string with no parsing or length check. Nothing keeps it in step with the typed
        /// properties, so setting JSON does not update them, and changing them does not rewrite it.
        /// </summary>
        public string JSON { get; set; }
        /// <summary>
        /// The property has the same name as its type, which C# permits; inside the class the
        /// compiler picks the type or the property by context. It stays null until assigned, so
        /// readers must check it before reaching into its members.
        /// </summary>
        public TITULORETORNO26 TITULORETORNO26 { get; set; }
        /// <summary>
        /// Because these are strings, they keep any value exactly as given, including leading zeros
        /// and letters. No enumeration or comparison logic limits what they hold.
        /// </summary>
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        /// <summary>
        /// IDURL, IDNossoNum, IDLinhaDig and IDCodBarras are independent strings with no format
        /// checks. The class neither derives one from another nor requires any of them to be
        /// present.
        /// </summary>
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        /// <summary>
        /// A bool defaults to false, so an instance that never had this set reads the same as one
        /// explicitly set to false; the class cannot tell the two apart.
        /// </summary>
        public bool IndicadorContinuidade { get; set; }
        /// <summary>
        /// An int with no range check: it defaults to zero and accepts negatives. If it is filled
        /// through Newtonsoft.Json, a number beyond the Int32 range or a non-numeric string fails
        /// to convert rather than being clipped.
        /// </summary>
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        /// <summary>
        /// ControleData and ControleHora are separate strings rather than a DateTime, so no format
        /// is checked here. Any combining or parsing has to happen in the code that reads them.
        /// </summary>
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        /// <summary>
        /// Header_Indice and Header_Agencia are the only header members typed int; every other
        /// header member is a string. These two are therefore the ones that can fail conversion
        /// when text is bound to them, and they read as zero when unset.
        /// </summary>
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        /// <summary>
        /// Header_Id_Origem and Header_Sistema_Origem are free strings with no shared check, so
        /// either one can be null or empty independently of the other.
        /// </summary>
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        /// <summary>
        /// Held as a string, so any punctuation or leading zeros are kept exactly as assigned. No
        /// length or digit check is made.
        /// </summary>
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        /// <summary>
        /// A single string for date and time together, unlike ControleData and ControleHora above,
        /// which split them.
        /// </summary>
        public string Header_Data_Hora { get; set; }
        /// <summary>
        /// Defaults to zero. HTTP status codes are three-digit numbers, so a value such as 200
        /// shows that something assigned it, while 0 shows that nothing did.
        /// </summary>
        public int HTTPResultCode { get; set; }
        /// <summary>
        /// A string, not an Exception object, so only text is held and no stack trace or inner
        /// exception is kept. It is null until assigned.
        /// </summary>
        public string Excecao { get; set; }
    }

    /// <summary>
    /// Has the same thirty-one members as REGISTRO26, with TITULORETORNO27 in place of
    /// TITULORETORNO26. The two classes are unrelated types, so an instance of one cannot be
    /// assigned or cast to the other even though their shapes match.
    /// </summary>
    public class REGISTRO27
    {
        public string JSON { get; set; }
        /// <summary>
        /// Typed as TITULORETORNO27, so only that class or a subclass of it can be stored here.
        /// </summary>
        public TITULORETORNO27 TITULORETORNO27 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }
    /// <summary>
    /// Holds the shared fields plus TITULORETORNO28. No conversion between REGISTRO classes is
    /// declared, so copying from one to another means assigning each matching property separately.
    /// </summary>
    public class REGISTRO28
    {
        public string JSON { get; set; }
        public TITULORETORNO28 TITULORETORNO28 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }
    /// <summary>
    /// Same layout as its neighbours apart from TITULORETORNO29. Every setter is public, so any
    /// holder of a reference can change any field at any time, and all code sharing one instance
    /// sees each change.
    /// </summary>
    public class REGISTRO29
    {
        public string JSON { get; set; }
        public TITULORETORNO29 TITULORETORNO29 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }
    /// <summary>
    /// Follows the same layout with TITULORETORNO3. Its position between REGISTRO29 and REGISTRO30
    /// has no effect, because C# does not depend on the order of class declarations in a file.
    /// </summary>
    public class REGISTRO3
    {
        public string JSON { get; set; }
        /// <summary>
        /// TITULORETORNO3 and TITULORETORNO30 are different types, so assigning one where the other
        /// is expected does not compile.
        /// </summary>
        public TITULORETORNO3 TITULORETORNO3 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }

    }
    /// <summary>
    /// Same member list with TITULORETORNO30. As a reference type with no Equals override, two
    /// instances holding identical values still compare unequal with == or Equals.
    /// </summary>
    public class REGISTRO30
    {
        public string JSON { get; set; }
        public TITULORETORNO30 TITULORETORNO30 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }
    /// <summary>
    /// Nests TITULORETORNO31. No constructor is declared, so the compiler supplies a public
    /// parameterless one, and object initializers or a serializer create instances with every
    /// member at its default.
    /// </summary>
    public class REGISTRO31
    {
        public string JSON { get; set; }
        public TITULORETORNO31 TITULORETORNO31 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }
    /// <summary>
    /// Mirrors the others with TITULORETORNO32. The class is not sealed, so a subclass may add
    /// members, but every property here is non-virtual and cannot be overridden.
    /// </summary>
    public class REGISTRO32
    {
        public string JSON { get; set; }
        public TITULORETORNO32 TITULORETORNO32 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }
    /// <summary>
    /// Shares the common layout and nests TITULORETORNO33. A missing nested object (null) and an
    /// empty one (an instance with defaults) look different, so callers that read its members must
    /// handle the null case.
    /// </summary>
    public class REGISTRO33
    {
        public string JSON { get; set; }
        public TITULORETORNO33 TITULORETORNO33 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }
    /// <summary>
    /// Carries TITULORETORNO34 alongside the common fields. It implements no interfaces and
    /// overrides nothing, so it offers no copying or comparison of its own, and ToString returns
    /// only the full type name, Principal.Classes.REGISTRO34.
    /// </summary>
    public class REGISTRO34
    {
        public string JSON { get; set; }
        public TITULORETORNO34 TITULORETORNO34 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }
    /// <summary>
    /// Same layout with TITULORETORNO35. The value-typed members (the two header ints,
    /// ProximoIndice, HTTPResultCode and IndicadorContinuidade) can never hold null, so an absent
    /// value cannot be told apart from zero or false.
    /// </summary>
    public class REGISTRO35
    {
        public string JSON { get; set; }
        public TITULORETORNO35 TITULORETORNO35 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }
    /// <summary>
    /// Nests TITULORETORNO36. The flat IDURL, IDNossoNum, IDLinhaDig and IDCodBarras strings sit
    /// beside it with nothing linking them, so filling the nested object does not fill them.
    /// </summary>
    public class REGISTRO36
    {
        public string JSON { get; set; }
        public TITULORETORNO36 TITULORETORNO36 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }
    /// <summary>
    /// Holds TITULORETORNO37 with the common members. The auto-properties use no locking, so
    /// threads that write to one shared instance need coordination from outside the class.
    /// </summary>
    public class REGISTRO37
    {
        public string JSON { get; set; }
        public TITULORETORNO37 TITULORETORNO37 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }
    /// <summary>
    /// Matches the other classes with TITULORETORNO38. The header and control members are grouped
    /// only by their Header_ and Controle name prefixes, as flat properties rather than nested
    /// objects, so each is set on its own.
    /// </summary>
    public class REGISTRO38
    {
        public string JSON { get; set; }
        public TITULORETORNO38 TITULORETORNO38 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }
    /// <summary>
    /// Highest-numbered class of the set, nesting TITULORETORNO39. The numbers in the class names
    /// do not follow file order, since 3 and 4 are declared among and after the two-digit ones.
    /// </summary>
    public class REGISTRO39
    {
        public string JSON { get; set; }
        public TITULORETORNO39 TITULORETORNO39 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        /// <summary>
        /// Like every HTTPResultCode in these classes, this is a plain int with no range check, so
        /// values outside the three-digit status range are stored without complaint.
        /// </summary>
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }

    /// <summary>
    /// The last class in the file, using TITULORETORNO4. Like REGISTRO3, it has a single-digit name
    /// declared apart from its numeric neighbours; its members match the rest, and only the nested
    /// type differs.
    /// </summary>
    public class REGISTRO4
    {
        public string JSON { get; set; }
        /// <summary>
        /// Typed as TITULORETORNO4 and null until assigned, so the same null check applies here as
        /// for the nested member of every other REGISTRO class.
        /// </summary>
        public TITULORETORNO4 TITULORETORNO4 { get; set; }
        public string OriRetorno { get; set; }
        public string CodRetorno { get; set; }
        public string MsgRetorno { get; set; }
        public string IDURL { get; set; }
        public string IDNossoNum { get; set; }
        public string IDLinhaDig { get; set; }
        public string IDCodBarras { get; set; }
        public bool IndicadorContinuidade { get; set; }
        public int ProximoIndice { get; set; }
        public string ControleRetorno { get; set; }
        public string ControleOriRetorno { get; set; }
        public string ControleCodRetorno { get; set; }
        public string ControleData { get; set; }
        public string ControleHora { get; set; }
        public string ControleNSU { get; set; }
        public int Header_Indice { get; set; }
        public int Header_Agencia { get; set; }
        public string Header_Operacao { get; set; }
        public string Header_Id_Origem { get; set; }
        public string Header_Sistema_Origem { get; set; }
        public string Header_Usuario_Servico { get; set; }
        public string Header_Id_Processo { get; set; }
        public string Header_Autenticacao { get; set; }
        public string Header_Usuario { get; set; }
        public string Header_CNPJCPF_Beneficiario { get; set; }
        public string Header_Versao { get; set; }
        public string Header_Data_Hora { get; set; }
        public int HTTPResultCode { get; set; }
        public string Excecao { get; set; }
    }
}

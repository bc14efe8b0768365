/*
 * Represents one returned record as a set of public auto-properties, with no constructor, checks
 * or behaviour. Unassigned strings are null, ints are 0 and the bool is false. The single nested
 * TITULORETORNO5 object, from the ClassRetorno namespace, is null until something sets it, so
 * every consumer has to allow for its absence.
 */
using Principal.Puxa_Registros.Classes.ClassRetorno;

namespace Principal.Classes
{
    public class REGISTRO5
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
        /// As a plain int, 0 doubles as the default for a value that was never supplied.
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
        public bool IndicadorContinuidade { get; set; }
        public string JSON { get; set; }
        public string MsgRetorno { get; set; }
        public string OriRetorno { get; set; }
        public int ProximoIndice { get; set; }

        /// <summary>
        /// Named the same as its type, which C# permits; check it for null before reading members.
        /// </summary>
        public TITULORETORNO5 TITULORETORNO5 { get; set; }
    }
}

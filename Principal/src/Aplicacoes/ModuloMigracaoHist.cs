/*
 * Plain data types with no behaviour: MapCampo describes one destination field and where its value
 * comes from, and StatusMigracao holds one stage's state, counters, times and message.
 */
using System;
using Centralizador.Aplicacoes;

namespace Principal.Aplicacoes
{
    public enum OrigemCampo { Coluna, Fixo, Calculado }

    public class MapCampo
    {
        public string CampoDestino { get; set; }
        public OrigemCampo Origem { get; set; }
        public string NomeColuna { get; set; }
        public string ValorFixo { get; set; }
        public bool Obrigatorio { get; set; }
    }

    public enum StatusEtapa { Aguardando, Carregando, Convertendo, Enviando, Concluido, Erro }

    public class StatusMigracao
    {
        public string Etapa { get; set; }
        public StatusEtapa Status { get; set; }
        public int Inseridos { get; set; }
        public int Pulados { get; set; }
        public int Erros { get; set; }
        /// <summary>
        /// Nullable, so the start and end times can stay unset.
        /// </summary>
        public DateTime? Inicio { get; set; }
        public DateTime? Fim { get; set; }
        public string Mensagem { get; set; }
    }
}

namespace Principal.Integracao_MercadoPago
{
    /// <summary>Puts the payment API's status, status detail and interaction type codes into words for the screens.</summary>
    public static class GeralIntegracaoMercado_Pago
    {
        public static string Status_Geral_Integracao_MercadoPago(string status)
        {
            switch ((status ?? "").ToLowerInvariant())
            {
                case "pending": return "PENDENTE";
                case "approved": return "APROVADO";
                case "authorized": return "AUTORIZADO";
                case "in_process": return "EM ANÁLISE";
                case "in_mediation": return "EM DISPUTA";
                case "rejected": return "RECUSADO";
                case "cancelled": return "CANCELADO";
                case "refunded": return "DEVOLVIDO";
                case "charged_back": return "ESTORNADO";
                case "accredited": return "CREDITADO";
                case "pending_waiting_transfer": return "AGUARDANDO TRANSFERÊNCIA";
                case "pending_waiting_payment": return "AGUARDANDO PAGAMENTO";
                case "pending_contingency": return "PROCESSANDO";
                case "pending_review_manual": return "EM REVISÃO";
                case "expired": return "EXPIRADO";
                case "by_collector": return "CANCELADO PELO RECEBEDOR";
                case "by_payer": return "CANCELADO PELO PAGADOR";
                case "pix": return "PIX";
                default: return (status ?? "").ToUpperInvariant();
            }
        }
    }
}

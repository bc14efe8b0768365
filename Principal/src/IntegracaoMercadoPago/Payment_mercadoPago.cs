using System;

namespace Principal.IntegracaoMercadoPago
{


    /// <summary>
    /// Representa a resposta da API de pagamentos do mercado pago.
    /// </summary>
    public class Payment_mercadoPago
    {

        /// <summary>
        /// Informe o identificador numérico exclusivo do pagamento.
        /// </summary>
        public virtual int ID { get; set; }

        /// <summary>
        /// ID do Pagamento no mercado Pago.
        /// </summary>
        public virtual long? IdMercadoPago { get; set; }

        /// <summary>
        /// Data de criação da cobrança
        /// </summary>
        public virtual DateTime? DateCreated { get; set; }

        /// <summary>
        /// Data de aprovação do pagamento
        /// </summary>
        public virtual DateTime? DateApproved { get; set; }

        /// <summary>
        /// Data de expiração do pagamento
        /// </summary>
        public virtual DateTime? DateOfExpiration { get; set; }

        /// <summary>
        /// Nome
        /// </summary>
        public virtual string FirstName { get; set; }

        /// <summary>
        /// Sobrenome
        /// </summary>
        public virtual string LastName { get; set; }

        /// <summary>
        /// Credenciado que processa ou recebe o pagamento.
        /// Consulte o ID na tabela de emissores.
        /// </summary>
        public virtual string IssuerId { get; set; }

        /// <summary>
        /// Método de pagamento online utilizado.
        /// Aceita valores alfanuméricos.
        /// </summary>
        public virtual string PaymentMethodId { get; set; }

        /// <summary>
        /// Payment methods supported for the payment.
        /// </summary>
        public virtual string PaymentTypeId { get; set; }

        /// <summary>
        /// Status do pagamento.
        /// </summary>
        public virtual string Status { get; set; }

        /// <summary>
        /// Status detalhado do pagamento
        /// </summary>
        public virtual string StatusDetail { get; set; }

        /// <summary>
        /// ID da moeda do da cobrança.
        /// http://api.mercadopago.com/currency
        /// </summary>
        public virtual string CurrencyId { get; set; }

        /// <summary>
        /// Descrição do item adquirido
        /// </summary>
        public virtual string Description { get; set; }

        /// <summary>
        /// ID da conta do Mercado Pago do vendedor
        /// </summary>
        public virtual long? CollectorId { get; set; }

        /// <summary>
        /// Valor original da transação.
        /// </summary>
        public virtual decimal? TransactionAmount { get; set; }


        /// <summary>
        /// QR Code Base64
        /// </summary>
        public virtual string QrCodeBase64 { get; set; }

        /// <summary>
        /// QR Code
        /// </summary>
        public virtual string QrCode { get; set; }
    }
}

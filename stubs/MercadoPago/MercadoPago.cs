// Stands in for the MercadoPago SDK (a remote payment API). Only the calls the code makes are here.
// Payments are kept in memory for the run; each answer is built from what was sent. A new PIX
// charge is "pending" and stays unpaid: only MarkPaid, called by a test, ever settles one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace MercadoPago.Config
{
    public static class MercadoPagoConfig
    {
        public static string AccessToken { get; set; }
    }
}

namespace MercadoPago.Client.Common
{
    public class IdentificationRequest
    {
        public string Type { get; set; }
        public string Number { get; set; }
    }
}

namespace MercadoPago.Resource.Payment
{
    public class PaymentBankInfoCollector
    {
        public long? AccountId { get; set; }
        public string LongName { get; set; }
    }

    public class PaymentBankInfoPayer
    {
        public long? AccountId { get; set; }
        public string LongName { get; set; }
    }

    public class PaymentBankInfo
    {
        public PaymentBankInfoCollector Collector { get; set; }
        public PaymentBankInfoPayer Payer { get; set; }
    }

    public class PaymentTransactionData
    {
        public string QrCode { get; set; }
        public string QrCodeBase64 { get; set; }
        public string TicketUrl { get; set; }
        public string TransactionId { get; set; }
        public PaymentBankInfo BankInfo { get; set; }
    }

    public class PaymentPointOfInteraction
    {
        public string Type { get; set; }
        public PaymentTransactionData TransactionData { get; set; }
    }

    public class Payment
    {
        public long? Id { get; set; }
        public string Status { get; set; }
        public string StatusDetail { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? DateApproved { get; set; }
        public DateTime? DateOfExpiration { get; set; }
        public decimal? TransactionAmount { get; set; }
        public string Description { get; set; }
        public string PaymentMethodId { get; set; }
        public string StatementDescriptor { get; set; }
        public PaymentPointOfInteraction PointOfInteraction { get; set; }
    }
}

namespace MercadoPago.Client.Payment
{
    using MercadoPago.Client.Common;
    using MercadoPago.Resource.Payment;

    public class PaymentPayerRequest
    {
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public IdentificationRequest Identification { get; set; }
    }

    public class PaymentCreateRequest
    {
        public decimal? TransactionAmount { get; set; }
        public string Description { get; set; }
        public string PaymentMethodId { get; set; }
        public DateTime? DateOfExpiration { get; set; }
        public PaymentPayerRequest Payer { get; set; }
    }

    public class PaymentClient
    {
        static readonly Dictionary<long, Payment> payments = new Dictionary<long, Payment>();
        static long lastId = 1000000000L;

        /// <summary>
        /// Nothing is sent over the network: the checks run locally and throw ArgumentException or
        /// InvalidOperationException, where the SDK sends the request and surfaces the API's
        /// rejection instead.
        /// </summary>
        public Payment Create(PaymentCreateRequest request)
        {
            if (string.IsNullOrWhiteSpace(MercadoPago.Config.MercadoPagoConfig.AccessToken))
                throw new InvalidOperationException("unauthorized: access token is required");
            if (request == null || request.TransactionAmount == null || request.TransactionAmount <= 0)
                throw new ArgumentException("transaction_amount must be positive");
            if (string.IsNullOrWhiteSpace(request.PaymentMethodId))
                throw new ArgumentException("payment_method_id is required");
            if (request.Payer == null || string.IsNullOrWhiteSpace(request.Payer.Email))
                throw new ArgumentException("payer.email is required");

            var payment = new Payment
            {
                Status = "pending",
                StatusDetail = "pending_waiting_transfer",
                DateCreated = DateTime.Now,
                DateOfExpiration = request.DateOfExpiration,
                TransactionAmount = request.TransactionAmount,
                Description = request.Description,
                PaymentMethodId = request.PaymentMethodId,
                StatementDescriptor = request.Description,
            };
            lock (payments)
            {
                payment.Id = ++lastId;
                payments[payment.Id.Value] = payment;
            }
            string payer = ((request.Payer.FirstName ?? "") + " " + (request.Payer.LastName ?? "")).Trim();
            string text = "PIX " + payment.Id + " " + request.TransactionAmount.Value.ToString("0.00", CultureInfo.InvariantCulture) + " " + request.Description;
            // QrCode here is readable text and QrCodeBase64 is that text in Base64, not the PIX
            // copy-and-paste payload and the Base64 QR code image that the API returns; TicketUrl
            // is a file URI to a local page rather than a web address.
            payment.PointOfInteraction = new PaymentPointOfInteraction
            {
                Type = "PIX",
                TransactionData = new PaymentTransactionData
                {
                    QrCode = text,
                    QrCodeBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(text)),
                    TicketUrl = WriteTicket(payment, payer),
                    TransactionId = null,
                    BankInfo = new PaymentBankInfo
                    {
                        Collector = new PaymentBankInfoCollector(),
                        Payer = new PaymentBankInfoPayer { LongName = payer },
                    },
                },
            };
            return payment;
        }

        /// <summary>
        /// Returns the stored object itself, so every Get for an id shares one state, whereas the
        /// SDK builds a new object from each response; an unknown id throws KeyNotFoundException
        /// here, where the SDK gets an error from the API.
        /// </summary>
        public Payment Get(long id)
        {
            lock (payments)
            {
                if (!payments.TryGetValue(id, out var p))
                    throw new KeyNotFoundException("payment not found: " + id);
                if (p.Status == "pending" && p.DateOfExpiration < DateTime.Now)
                {
                    p.Status = "cancelled";
                    p.StatusDetail = "expired";
                }
                return p;
            }
        }

        /// <summary>Settles a pending payment (the payer's bank transfer). Called by tests only.</summary>
        public static void MarkPaid(long id)
        {
            lock (payments)
            {
                var p = payments[id];
                p.Status = "approved";
                p.StatusDetail = "accredited";
                p.DateApproved = DateTime.Now;
                p.PointOfInteraction.TransactionData.TransactionId = "E" + id;
            }
        }

        // The ticket page the payer would open: written as a local HTML file.
        static string WriteTicket(Payment p, string payer)
        {
            string dir = Path.Combine(Path.GetTempPath(), "mercadopago");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "ticket-" + p.Id + ".html");
            File.WriteAllText(file, "<html><body><h1>PIX</h1><p>" + System.Net.WebUtility.HtmlEncode(payer) + "</p><p>"
                + p.TransactionAmount.Value.ToString("0.00", CultureInfo.InvariantCulture) + "</p><p>"
                + System.Net.WebUtility.HtmlEncode(p.Description ?? "") + "</p></body></html>");
            return new Uri(file).AbsoluteUri;
        }
    }
}

namespace MercadoPago.Client.Preference { internal static class NamespaceMarker { } }
namespace MercadoPago.Client.PointIntegration { internal static class NamespaceMarker { } }
namespace MercadoPago.Resource.Preference { internal static class NamespaceMarker { } }
namespace MercadoPago { internal static class NamespaceMarker { } }
namespace MercadoPago.Client { internal static class NamespaceMarker { } }

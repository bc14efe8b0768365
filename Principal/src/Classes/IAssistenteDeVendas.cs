// Stands in for the outside AI sales-assistant service (fiscal suggestions and promotional images for a
// product). No such service can be reached here: no suggestion comes back and image requests answer with an error.
using System.Threading.Tasks;

namespace Principal.Classes
{
    public class IAssistenteDeVendas
    {
        /// <summary>"KEY: value" lines for the product's fiscal data, or null when there is no suggestion.</summary>
        public string GerarSugestaoProduto(string estado, string descricao, string ean)
        {
            return null;
        }

        /// <summary>The generated image's address, or a text containing "Erro".</summary>
        public Task<string> GerarImagemPromocional(string texto)
        {
            return Task.FromResult("Erro: serviço de IA indisponível");
        }
    }
}

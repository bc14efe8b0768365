namespace Principal.Anuncios
{
    /// <summary>The ads' image conversions: those of Classes.Imagem.</summary>
    public class EditarAnuncio : Principal.Classes.Imagem
    {
    }
}

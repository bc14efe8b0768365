namespace Consumer
{
    /// <summary>
    /// Estados possiveis de uma mesa no restaurante.
    /// </summary>
	public enum EstadoMesa
	{
        /// <summary>
        /// Explicit values fix each state's stored number; reordering must keep them.
        /// </summary>
        Livre = 0,
        Ocupada = 1,
        ContaSolicitada = 2
	}
}

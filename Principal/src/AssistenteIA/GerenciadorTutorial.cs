namespace Principal.AssistenteIA
{
    /// <summary>
    /// State of the guided tutorial the assistant runs: ZaldeNo's menu asks whether one is running and, if so,
    /// names the register screen the tutorial waits for. Nothing in the suite starts a tutorial, so none runs.
    /// </summary>
    public static class GerenciadorTutorial
    {
        public static bool TutorialEmExecucao { get; set; }
        public static string TutorialInternoAguardando { get; set; }
    }
}

/*
 * Groups fifty separately typed slots, REGISTRO1 through REGISTRO50, into one object with no logic
 * of its own. Whatever fills it sets each slot independently. Whatever reads it must treat any
 * slot left unassigned as holding its type's default value, since no constructor or initializer
 * sets one.
 */
namespace Principal.Classes
{
    /// <summary>
    /// Each property has its own type rather than one shared type in a collection, so the slots
    /// cannot be looped over by index. Code that handles several of them must name each property in
    /// turn.
    /// </summary>
    public class RetornoBoleto
    {
        /// <summary>
        /// The property and its type share a name here and on every line below. C# resolves the
        /// clash by context, so static members of the type can still be reached through the bare
        /// name inside this class.
        /// </summary>
        public REGISTRO1 REGISTRO1 { get; set; }
        public REGISTRO2 REGISTRO2 { get; set; }
        public REGISTRO3 REGISTRO3 { get; set; }
        public REGISTRO4 REGISTRO4 { get; set; }
        public REGISTRO5 REGISTRO5 { get; set; }
        public REGISTRO6 REGISTRO6 { get; set; }
        public REGISTRO7 REGISTRO7 { get; set; }
        public REGISTRO8 REGISTRO8 { get; set; }
        public REGISTRO9 REGISTRO9 { get; set; }
        public REGISTRO10 REGISTRO10 { get; set; }
        public REGISTRO11 REGISTRO11 { get; set; }
        public REGISTRO12 REGISTRO12 { get; set; }
        public REGISTRO13 REGISTRO13 { get; set; }
        public REGISTRO14 REGISTRO14 { get; set; }
        public REGISTRO15 REGISTRO15 { get; set; }
        public REGISTRO16 REGISTRO16 { get; set; }
        public REGISTRO17 REGISTRO17 { get; set; }
        public REGISTRO18 REGISTRO18 { get; set; }
        public REGISTRO19 REGISTRO19 { get; set; }
        public REGISTRO20 REGISTRO20 { get; set; }
        public REGISTRO21 REGISTRO21 { get; set; }
        public REGISTRO22 REGISTRO22 { get; set; }
        public REGISTRO23 REGISTRO23 { get; set; }
        public REGISTRO24 REGISTRO24 { get; set; }
        public REGISTRO25 REGISTRO25 { get; set; }
        public REGISTRO26 REGISTRO26 { get; set; }
        public REGISTRO27 REGISTRO27 { get; set; }
        public REGISTRO28 REGISTRO28 { get; set; }
        public REGISTRO29 REGISTRO29 { get; set; }
        public REGISTRO30 REGISTRO30 { get; set; }
        public REGISTRO31 REGISTRO31 { get; set; }
        public REGISTRO32 REGISTRO32 { get; set; }
        public REGISTRO33 REGISTRO33 { get; set; }
        public REGISTRO34 REGISTRO34 { get; set; }
        public REGISTRO35 REGISTRO35 { get; set; }
        public REGISTRO36 REGISTRO36 { get; set; }
        public REGISTRO37 REGISTRO37 { get; set; }
        public REGISTRO38 REGISTRO38 { get; set; }
        public REGISTRO39 REGISTRO39 { get; set; }
        public REGISTRO40 REGISTRO40 { get; set; }
        public REGISTRO41 REGISTRO41 { get; set; }
        public REGISTRO42 REGISTRO42 { get; set; }
        public REGISTRO43 REGISTRO43 { get; set; }
        public REGISTRO44 REGISTRO44 { get; set; }
        public REGISTRO45 REGISTRO45 { get; set; }
        public REGISTRO46 REGISTRO46 { get; set; }
        public REGISTRO47 REGISTRO47 { get; set; }
        public REGISTRO48 REGISTRO48 { get; set; }
        public REGISTRO49 REGISTRO49 { get; set; }
        /// <summary>
        /// REGISTRO50 closes the set, and there is no count or collection property that reports how
        /// many slots exist.
        /// </summary>
        public REGISTRO50 REGISTRO50 { get; set; }
    }
}

/*
 * Provides a DataSet holding one table named Tipo, plus adapter classes that carry only settable
 * properties and no methods to fill or save data.
 */
using System.ComponentModel;
using System.Data;

namespace Principal
{
    /// <summary>The designer's data set behind the inventory window's Tipo binding (nothing fills it).</summary>
    public class crmDataSet : DataSet
    {
        public crmDataSet()
        {
            // The table is created with no columns and no rows.
            Tables.Add("Tipo");
        }
    }
}

namespace Principal.crmDataSetTableAdapters
{
    public class TipoTableAdapter : Component
    {
        public bool ClearBeforeFill { get; set; }
    }

    public class TableAdapterManager : Component
    {
        public enum UpdateOrderOption { InsertUpdateDelete, UpdateInsertDelete }

        public object AcompanhamentocTableAdapter { get; set; }
        public object AcompanhamentodTableAdapter { get; set; }
        public object ClienteTableAdapter { get; set; }
        public object EmpresaTableAdapter { get; set; }
        public object SituacaoTableAdapter { get; set; }
        public TipoTableAdapter TipoTableAdapter { get; set; }
        public bool BackupDataSetBeforeUpdate { get; set; }
        public UpdateOrderOption UpdateOrder { get; set; }
    }
}

namespace Principal.crmDataSet1TableAdapters
{
    // The designer's table adapter manager of frmPrincipal: set up and never used.
    public class TableAdapterManager : System.ComponentModel.Component
    {
        public enum UpdateOrderOption { InsertUpdateDelete, UpdateInsertDelete }
        public bool BackupDataSetBeforeUpdate { get; set; }
        public object ClienteTableAdapter { get; set; }
        public System.Data.IDbConnection Connection { get; set; }
        public UpdateOrderOption UpdateOrder { get; set; }
    }
}

namespace Principal.Anuncios
{
    // The ad editors turn their pictures into bytes through the image helper.
    public class EditarAnuncio : Principal.Classes.Imagem { }
}

namespace MarketPlace
{
    // The type argument of the marketplace REST calls; no member of it is read.
    public class RestObject { }
}

namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// An auto business to create.
    /// </summary>
    public class AutoBusinessRequestModel
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}

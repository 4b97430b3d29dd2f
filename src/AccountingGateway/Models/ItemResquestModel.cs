namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// An item to create.
    /// </summary>
    public class ItemResquestModel
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}

namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// The auto business named by Code, with its new Name.
    /// </summary>
    public class AutoBusinessUpdateRequestModel
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}

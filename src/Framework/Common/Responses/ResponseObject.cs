namespace GALREVAN.Framework.Common.Responses
{
    /// <summary>
    /// The shape of every service reply: the status code, a message and the data of type T.
    /// </summary>
    public class ResponseObject<T>
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public T Data { get; set; }
    }
}

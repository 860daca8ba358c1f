namespace Telnovik.Synchronizer
{
    // A server error code (Resources/DTO/ErrorBody)
    public class ErrorBody
    {
        /// <summary>
        /// Filled by DTO.Load: Code from column 0, Message from column 5.
        /// </summary>
        public int Code;
        public string Message;
    }
}

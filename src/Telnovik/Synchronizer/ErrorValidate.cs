namespace Telnovik.Synchronizer
{
    // A server validation error code (Resources/DTO/ErrorValidate)
    public class ErrorValidate
    {
        /// <summary>
        /// Filled by DTO.Load: Code from column 0, Message from column 5.
        /// </summary>
        public int Code;
        public string Message;
    }
}

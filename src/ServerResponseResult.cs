using System;
using System.Collections.Generic;

namespace valsaNor
{
    /// <summary>
    /// The web API's reply {"Success":bool,"Data":...,"Error":{"Message":string}} when Data is a
    /// list of table rows.
    /// </summary>
    public class ResponseGetDataResult
    {
        public bool Success { get; set; }
        public List<Object> Data { get; set; }
        public ResponseError Error { get; set; }
    }

    /// <summary>
    /// The same reply when Data is a single value or object.
    /// </summary>
    public class ServerResponseResult
    {
        public bool Success { get; set; }
        public Object Data { get; set; }
        public ResponseError Error { get; set; }
    }

    public class ResponseError
    {
        public string Message { get; set; }
    }
}

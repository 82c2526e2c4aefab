/*
 * Extends Result with a Dto payload, initially the type's default.
 */
namespace Bralavia.Core.Message.Results
{
    public class Result<T> : Result
    {
        public T Dto { get; set; }

        public Result() : base()
        {
            Dto = default(T);
        }
    }
}

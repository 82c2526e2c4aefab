/*
 * Turns collected errors and messages into Result objects, with a generic variant that also
 * carries a Dto. The no-argument GetResult builds a fresh result around the builder's own lists,
 * while the other overloads overwrite lists on an existing result and throw when it is null.
 */
using System;
using System.Collections.Generic;
using Bralavia.Core.Entity;

namespace Bralavia.Core.Message.Results
{
    public class ResultBuilder : BaseResultBuilder
    {
        internal Result result;
        public ResultBuilder() { }
        public Result GetResult()
        {
            // Each call creates a new Result and overwrites the field. The result receives
            // references to the builder's lists, so later AddError calls on this builder also show
            // up in it, and a list that was never added to replaces the constructor's empty list
            // with null.
            result = new Result();
            result.errors = this.errors;
            result.messages = this.messages;

            return result;
        }

        public Result GetResult(Result result, List<string> messages) {

            if (result == null)
            {
                throw new Exception("Result must be not null");
            }
            // A null list is accepted here, and GetMessage then yields nothing.
            result.messages = messages;
            return result;
        }
        public Result GetResult(Result result, List<Error> errors){
            if (result == null)
            {
                throw new Exception("Result must be not null");
            }
            result.errors = errors;
            return result;
        }
        public Result GetResult(Result result, List<string> messages, List<Error> errors)
        {
            if (result == null)
            {
                throw new Exception("Result must be not null");
            }
            result.messages = messages;
            result.errors = errors;
            return result;
        }
    }
    public class ResultBuilder<TOut> : BaseResultBuilder
    {
        internal Result<TOut> result;
        internal TOut dto;

        public ResultBuilder() { }

        public void SetDto(TOut Dto)
        {
            this.dto = Dto;
        }

        public Result<TOut> GetResult()
        {
            result = new Result<TOut>();
            // Dto is whatever SetDto last stored, or the default of TOut if SetDto was never
            // called.
            result.Dto = dto;
            result.errors = this.errors;
            result.messages = this.messages;

            return result;
        }

        public Result<TOut> GetResult(Result<TOut> result, List<string> messages)
        {

            if (result == null)
            {
                throw new Exception("Result must be not null");
            }
            result.messages = messages;
            return result;
        }
        public Result<TOut> GetResult(Result<TOut> result, List<Error> errors)
        {
            if (result == null)
            {
                throw new Exception("Result must be not null");
            }
            result.errors = errors;
            return result;
        }
        public Result<TOut> GetResult(Result<TOut> result, List<string> messages, List<Error> errors)
        {
            if (result == null)
            {
                throw new Exception("Result must be not null");
            }
            // Both lists are replaced together, so the result's Failure status then follows only
            // the new errors list.
            result.messages = messages;
            result.errors = errors;
            return result;
        }
    }
}

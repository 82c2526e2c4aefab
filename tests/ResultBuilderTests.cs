/*
 * Exercises ResultBuilder and ResultBuilder<T> through xUnit facts: each builder gathers errors
 * and messages, GetResult hands back a Result whose Status follows whether any errors are present,
 * and the GetResult overloads replace the lists on a result passed in. The facts rely on the
 * shared AssertLists helper to compare error codes and messages in order. Other facts check that a
 * result keeps seeing later additions to the builder's lists, that errors override a status set
 * with SetStatus, and that a result survives a DataContractSerializer round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Bralavia.Core.Entity;
using Bralavia.Core.Message.Results;
using Xunit;
using static Bralavia.Core.Message.Results.Result;

namespace Bralavia.Core.Tests
{
    public class ResultBuilderTests
    {
        /// <summary>
        /// Assert.Equal compares the sequences element by element, so both order and count must
        /// match; only error codes are compared here, and tests assert descriptions separately
        /// where they matter.
        /// </summary>
        private static void AssertLists(Result result, string[] codes, string[] messages)
        {
            Assert.Equal(codes, result.GetError().Select(e => e.ErrorCode));
            Assert.Equal(messages, result.GetMessage());
        }

        [Fact]
        public void PlainResultCollectsErrorsAndMessagesInOrder()
        {
            var builder = new ResultBuilder();
            builder.AddMessage("m1");
            // A message alone does not make a failure; the status stays Success until an error is
            // added.
            Assert.Equal(StatusResult.Success, builder.GetResult().Status);

            builder.AddError("E1", "first");
            // A repeated code is kept as a second entry rather than merged, as the E1, E1 list
            // below expects.
            builder.AddError("E1", "again");
            builder.AddMessage("m2");
            var result = builder.GetResult();

            Assert.Equal(StatusResult.Failure, result.Status);
            Assert.Equal(new[] { "first", "again" }, result.GetError().Select(e => e.ErrorDescription));
            AssertLists(result, new[] { "E1", "E1" }, new[] { "m1", "m2" });
        }

        [Fact]
        public void TypedResultCarriesDtoErrorsAndMessages()
        {
            var builder = new ResultBuilder<int>();
            builder.SetDto(42);
            builder.AddError("E1", "bad");
            builder.AddMessage("m1");
            var result = builder.GetResult();

            Assert.Equal(42, result.Dto);
            Assert.Equal(StatusResult.Failure, result.Status);
            AssertLists(result, new[] { "E1" }, new[] { "m1" });
        }

        [Fact]
        public void OverloadsReplaceListsOnTheGivenResult()
        {
            var messages = new List<string> { "m" };
            var errors = new List<Error> { new Error("E", "d") };

            var builder = new ResultBuilder();
            var result = new Result();
            // Each overload must return the very result it was given; passing only messages leaves
            // the error list empty.
            Assert.Same(result, builder.GetResult(result, messages));
            AssertLists(result, new string[0], new[] { "m" });
            builder.GetResult(result, errors);
            AssertLists(result, new[] { "E" }, new[] { "m" });
            // A null message list together with an empty error list ends with both lists empty, so
            // null is expected to read as empty here.
            builder.GetResult(result, null, new List<Error>());
            AssertLists(result, new string[0], new string[0]);

            var typed = new ResultBuilder<string>();
            var typedResult = new Result<string>();
            Assert.Same(typedResult, typed.GetResult(typedResult, messages));
            AssertLists(typedResult, new string[0], new[] { "m" });
            typed.GetResult(typedResult, errors);
            AssertLists(typedResult, new[] { "E" }, new[] { "m" });
            // Mirror case on the typed builder: an empty message list with null errors also leaves
            // both lists empty.
            typed.GetResult(typedResult, new List<string>(), null);
            AssertLists(typedResult, new string[0], new string[0]);
        }

        [Fact]
        public void SetStatusShowsWhenThereAreNoErrors()
        {
            var result = new ResultBuilder().GetResult();
            result.SetStatus(StatusResult.Unhandled);
            Assert.Equal(StatusResult.Unhandled, result.Status);
        }

        [Fact]
        public void ResultRoundTripsThroughDataContractSerializer()
        {
            var builder = new ResultBuilder();
            builder.AddError("E1", "bad");
            builder.AddMessage("m1");
            var serializer = new DataContractSerializer(typeof(Result));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, builder.GetResult());
            // Rewinds the stream so ReadObject starts from the first byte WriteObject wrote;
            // otherwise reading would begin at the end of the stream.
            stream.Position = 0;

            var copy = (Result)serializer.ReadObject(stream);

            Assert.Equal(StatusResult.Failure, copy.Status);
            Assert.Equal("bad", copy.GetError().Single().ErrorDescription);
            AssertLists(copy, new[] { "E1" }, new[] { "m1" });
        }

        [Fact]
        public void ErrorsForceFailureUntilTheyAreReplacedByNoErrors()
        {
            var builder = new ResultBuilder();
            builder.AddError("E1", "bad");
            var result = builder.GetResult();
            // Asking for Success is expected to have no effect while an error is present, so the
            // status stays Failure.
            result.SetStatus(StatusResult.Success);
            Assert.Equal(StatusResult.Failure, result.Status);

            result.SetStatus(StatusResult.Unhandled);
            // Replacing the errors with an empty list brings back the status set earlier
            // (Unhandled); a non-empty list restores Failure, and a null list again counts as no
            // errors.
            builder.GetResult(result, new List<Error>());
            Assert.Equal(StatusResult.Unhandled, result.Status);
            builder.GetResult(result, new List<Error> { new Error("E2", "worse") });
            Assert.Equal(StatusResult.Failure, result.Status);
            builder.GetResult(result, (List<Error>)null);
            Assert.Equal(StatusResult.Unhandled, result.Status);
        }

        [Fact]
        public void EmptyBuilderGivesResultWithNothingInIt()
        {
            AssertLists(new ResultBuilder().GetResult(), new string[0], new string[0]);
            AssertLists(new ResultBuilder<string>().GetResult(), new string[0], new string[0]);
        }

        [Fact]
        public void ResultSharesTheBuilderListsButTakesDtoAtCallTime()
        {
            var builder = new ResultBuilder<string>();
            builder.SetDto("first");
            builder.AddMessage("m1");
            var result = builder.GetResult();
            // This SetDto must not reach the earlier result, yet m2 must, so the result is
            // expected to share the builder's message list but keep the Dto value that was set
            // when GetResult ran.
            builder.SetDto("second");
            builder.AddMessage("m2");

            Assert.Equal("first", result.Dto);
            AssertLists(result, new string[0], new[] { "m1", "m2" });
        }

        [Fact]
        public void EveryOverloadRejectsANullResult()
        {
            var plain = new ResultBuilder();
            var typed = new ResultBuilder<int>();
            var calls = new Action[]
            {
                () => plain.GetResult(null, new List<string>()),
                () => plain.GetResult(null, new List<Error>()),
                () => plain.GetResult(null, new List<string>(), new List<Error>()),
                () => typed.GetResult(null, new List<string>()),
                () => typed.GetResult(null, new List<Error>()),
                () => typed.GetResult(null, new List<string>(), new List<Error>()),
            };
            // Every overload on both builders must throw exactly this message;
            // Assert.Throws<Exception> requires the exact Exception type, so a derived exception
            // such as ArgumentNullException would fail the test.
            foreach (var call in calls)
            {
                Assert.Equal("Result must be not null", Assert.Throws<Exception>(call).Message);
            }
        }
    }
}

/*
 * Checks that ParsedArguments keeps the page text as given and gives Context.Diagnosis only for
 * exactly "DIAGNOSIS"; other text, lower case included, gives System.
 */
using FeedbackTool.Enums;
using Xunit;

namespace FeedbackTool.Tests
{
    public class ParsedArgumentsTests
    {
        [Theory]
        [InlineData("DIAGNOSIS", Context.Diagnosis)]
        [InlineData("SYSTEM", Context.System)]
        [InlineData("diagnosis", Context.System)]
        public void ContextIsDiagnosisOnlyForTheExactText(string context, Context expected)
        {
            var parsedArguments = new ParsedArguments(context, "Page1");

            Assert.Equal(expected, parsedArguments.Context);
            Assert.Equal("Page1", parsedArguments.XentryDiagnosisPage);
        }
    }
}

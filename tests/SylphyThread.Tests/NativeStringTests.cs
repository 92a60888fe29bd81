/*
 * Checks the string helpers of Module1 on a std.basic_string, once with a short text and once with
 * one past fifteen characters.
 */
using Xunit;

namespace SylphyThread.Tests
{
    public unsafe class NativeStringTests
    {
        [Theory]
        [InlineData("inline")]
        [InlineData("a-heap-string-past-fifteen-chars")]
        public void StringMembersKeepTheText(string text)
        {
            std.basic_string s, part;
            sbyte* space = stackalloc sbyte[2] { 32, 0 };
            Module1.AssignManagedString(Module1.InitializeEmptyString(&s), text + " tail");
            uint size = (uint)text.Length;
            // With "inline", s is "inline tail": the space is at 6, and a search from 7 finds none
            // and returns uint.MaxValue.
            Assert.Equal(size, Module1.FindCStringAtOffset(&s, space, 0));
            Assert.Equal(uint.MaxValue, Module1.FindCStringAtOffset(&s, space, size + 1));

            Module1.InitStringRange(&part, &s, size + 1, 99, null);
            Assert.Equal("tail", Module1.ToManagedString(&part));

            Module1.ResizeString(&s, size);
            Assert.Equal(text, Module1.ToManagedString(&s));
            Module1.ResizeStringFill(&s, size + 20, (sbyte)'!');
            Assert.Equal(text + new string('!', 20), Module1.ToManagedString(&s));

            // Clearing s afterwards must leave part's copy whole, so the copy does not share s's
            // text.
            Module1.CopyStringAssign(&part, &s);
            Module1.ClearString(&s);
            Assert.Equal(0u, Module1.GetStringLength(&s));
            Assert.Equal(text + new string('!', 20), Module1.ToManagedString(&part));
            Module1.ClearString(&part);
        }
    }
}

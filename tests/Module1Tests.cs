/*
 * xUnit tests for Module1: the lock's reference count, the mapping of open-mode flags and the
 * refusal cases of Check_Code_New.
 */
using Xunit;

namespace OdwgE.Tests
{
    public class Module1Tests
    {
        [Fact]
        public void LockLivesWhileARefIsHeld()
        {
            // The lock exists from the first reference and survives until the count falls back to
            // zero, after which entering it fails.
            Module1.AddLockRef();
            Assert.True(Module1.IsLockCreated());
            Module1.AddLockRef();
            Assert.True(Module1.IsLockCreated());
            Module1.ReleaseLockRef();
            Assert.True(Module1.IsLockCreated());
            Module1.ReleaseLockRef();
            Assert.False(Module1.IsLockCreated());
            Assert.False(Module1.TryEnterLock());
        }

        [Fact]
        public unsafe void TranslateOpenModeMapsEachFlag()
        {
            // The first argument is null and each flag value has its own expected result, for
            // example 0 gives 6 and 8 gives 14.
            Assert.Equal(6, Module1.TranslateOpenMode(null, 0));
            Assert.Equal(2, Module1.TranslateOpenMode(null, 1));
            Assert.Equal(4, Module1.TranslateOpenMode(null, 2));
            Assert.Equal(0, Module1.TranslateOpenMode(null, 3));
            Assert.Equal(22, Module1.TranslateOpenMode(null, 4));
            Assert.Equal(14, Module1.TranslateOpenMode(null, 8));
        }

        [Fact]
        public unsafe void CheckCodeRefusesAWrongCheckString()
        {
            fixed (byte* code = System.Text.Encoding.ASCII.GetBytes("DWGEXPLORER\0"))
            fixed (byte* wrong = System.Text.Encoding.ASCII.GetBytes("1234ABCD\0"))
            fixed (byte* notHex = System.Text.Encoding.ASCII.GetBytes("XYZ\0"))
            {
                // The same first argument and zero-terminated code string are used in both calls,
                // so only the check string differs: one that does not match and one that is not
                // hex both give 0.
                Assert.Equal(0, Module1.Check_Code_New(7, (sbyte*)code, (sbyte*)wrong));
                Assert.Equal(0, Module1.Check_Code_New(7, (sbyte*)code, (sbyte*)notHex));
            }
        }
    }
}

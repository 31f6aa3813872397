/*
 * Drives two native helpers directly through pointers: a marshal context that owns an unmanaged
 * copy of a string and is disposed twice, and a native string whose capacity is read after a
 * resize.
 */
using msclr.interop;
using Xunit;

namespace PopSpriteEditor.Tests
{
    public unsafe class NativeHelperTests
    {
        [Fact]
        public void DisposingAMarshalContextTwiceFreesItsStringOnce()
        {
            char* text;
            marshal_context context = new marshal_context();
            context._clean_up_list.AddLast(new HGlobalString(&text, "sprite"));
            Assert.Equal("sprite", new string(text));
            context.Dispose();
            context.Dispose();
        }

        [Fact]
        public void AStringsCapacityIsNotItsLength()
        {
            std.basic_string text;
            Module1.ResetStringEmpty(&text);
            Module1.ResizeString(&text, 3);
            // Resizing an emptied string to 3 characters still reports a capacity of 15, not 3.
            Assert.Equal(15u, Module1.GetStringCapacity(&text));
        }
    }
}

using System.Runtime.InteropServices;

namespace PopSpriteEditor
{
    /// <summary>
    /// The editor's state at the offsets InitEditor writes: the tool, then the two paint colours
    /// (palette indices, -1 for none, which paints transparent).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct Editor
    {
        public const byte Cursor = 0;
        public const byte Paint = 1;
        public const byte ColorPick = 2;

        public byte Tool;
        public sbyte Color1;
        public sbyte Color2;
    }

    /// <summary>
    /// One undo record: a pixel that a paint stroke changed and the value it had before (-1 for
    /// transparent).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct EditBuffer
    {
        public int Stroke;
        public ushort Sprite;
        public ushort X;
        public ushort Y;
        public short Value;
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace PopSpriteEditor
{
    /// <summary>
    /// The sprite bank: "PSFB", a uint32 count, an 8-byte entry for each sprite (uint16 width,
    /// uint16 height, uint32 offset of its data), then the sprites' data. A sprite's data is its
    /// rows from the top, each a series of runs ended by a 0 byte: a signed byte n, then n palette
    /// indices when n > 0, or -n transparent pixels when n < 0. Trailing transparency is not
    /// written.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    struct CSprite
    {
        [FieldOffset(0)]
        public List<DATA> Sprites;

        /// <summary>
        /// Set once a bank has been read or built (SetSpriteFlag writes it).
        /// </summary>
        [FieldOffset(20)]
        public bool Loaded;

        /// <summary>
        /// One sprite: its entry, the bytes read at its offset, and its pixel rows (palette
        /// indices, -1 for transparent).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 36)]
        public struct DATA
        {
            public ushort Width;
            public ushort Height;
            public uint Offset;
            public byte[] Data;
            public int[][] Rows;
        }

        /// <summary>
        /// One run entry of a sprite's data.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 2)]
        public struct RAW
        {
        }

        /// <summary>
        /// Reads a bank file. A file that is not a bank, or is shorter than its entries and data
        /// say, throws an InvalidDataException or an EndOfStreamException.
        /// </summary>
        public static CSprite Read(string path)
        {
            byte[] file = File.ReadAllBytes(path);
            BinaryReader reader = new BinaryReader(new MemoryStream(file));
            if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "PSFB")
            {
                throw new InvalidDataException(path + " is not a sprite bank.");
            }
            CSprite bank = new CSprite { Sprites = new List<DATA>(), Loaded = true };
            for (uint count = reader.ReadUInt32(); count > 0; count--)
            {
                DATA sprite = new DATA { Width = reader.ReadUInt16(), Height = reader.ReadUInt16(), Offset = reader.ReadUInt32() };
                BinaryReader data = new BinaryReader(new MemoryStream(file));
                data.BaseStream.Position = sprite.Offset;
                sprite.Rows = new int[sprite.Height][];
                for (int y = 0; y < sprite.Height; y++)
                {
                    int[] row = sprite.Rows[y] = Enumerable.Repeat(-1, sprite.Width).ToArray();
                    int x = 0;
                    for (sbyte n = data.ReadSByte(); n != 0; n = data.ReadSByte())
                    {
                        if (x + Math.Abs((int)n) > sprite.Width)
                        {
                            throw new InvalidDataException(path + ": a row of sprite " + bank.Sprites.Count + " is wider than the sprite.");
                        }
                        if (n < 0)
                        {
                            x -= n;
                        }
                        for (; n > 0; n--)
                        {
                            row[x++] = data.ReadByte();
                        }
                    }
                }
                sprite.Data = file.Skip((int)sprite.Offset).Take((int)(data.BaseStream.Position - sprite.Offset)).ToArray();
                bank.Sprites.Add(sprite);
            }
            return bank;
        }

        /// <summary>
        /// Encodes a sprite's pixel rows by the format's rules: runs of at most 127 indices or 128
        /// transparent pixels.
        /// </summary>
        public static byte[] Encode(DATA sprite)
        {
            List<byte> data = new List<byte>();
            foreach (int[] row in sprite.Rows)
            {
                int end = Array.FindLastIndex(row, pixel => pixel >= 0) + 1;
                for (int x = 0, n; x < end; x += n)
                {
                    bool opaque = row[x] >= 0;
                    for (n = 0; x + n < end && (row[x + n] >= 0) == opaque && n < (opaque ? 127 : 128); n++)
                    {
                    }
                    data.Add((byte)(opaque ? n : -n));
                    if (opaque)
                    {
                        data.AddRange(row.Skip(x).Take(n).Select(pixel => (byte)pixel));
                    }
                }
                data.Add(0);
            }
            return data.ToArray();
        }

        /// <summary>
        /// Writes the bank's sprites, encoded from their pixel rows, as a bank file.
        /// </summary>
        public void Write(string path)
        {
            byte[][] encoded = Sprites.Select(Encode).ToArray();
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("PSFB"));
                writer.Write(Sprites.Count);
                uint offset = (uint)(8 + 8 * Sprites.Count);
                for (int i = 0; i < Sprites.Count; i++)
                {
                    writer.Write(Sprites[i].Width);
                    writer.Write(Sprites[i].Height);
                    writer.Write(offset);
                    offset += (uint)encoded[i].Length;
                }
                foreach (byte[] data in encoded)
                {
                    writer.Write(data);
                }
            }
        }
    }
}

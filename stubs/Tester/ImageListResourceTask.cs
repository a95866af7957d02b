// Stand-in resource for missing art: the MSBuild inline task (RoslynCodeTaskFactory, see ImageListResource.targets)
// that writes Tester.AutocompleteSample2.resources holding "imageList1.ImageStream", an ImageListStreamer of three
// blank (transparent) 16x16 images. It runs at build time only and is not compiled into Stubs.dll.
// The value is a hand-written BinaryFormatter (MS-NRBF) stream of one ImageListStreamer whose only member "Data" is
// the 'MSFt' stream: "MSFt" + (count, byte) run-length pairs of comctl32's ImageList_Write data, that is the IL
// header, a 32-bit BMP of the images (4 to a row) and the 1-bit mask BMP, each BMP with bfSize = header size as
// comctl32 writes it (Mono's reader takes bfSize + biSizeImage as the length of the first one).
using System;
using System.IO;
using System.Resources;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

public class WriteImageListResource : Task
{
    private const int ImageCount = 3;
    private const int ImageSize = 16;
    private const int PerRow = 4;

    [Required]
    public string OutputFile { get; set; }

    public override bool Execute()
    {
        byte[] resources = BuildResources();
        if (File.Exists(OutputFile) && Convert.ToBase64String(File.ReadAllBytes(OutputFile)) == Convert.ToBase64String(resources))
        {
            return true;    // unchanged: keep the timestamp so CoreCompile stays up to date
        }
        File.WriteAllBytes(OutputFile, resources);
        Log.LogMessage(MessageImportance.Normal, "Wrote " + OutputFile);
        return true;
    }

    private static byte[] BuildResources()
    {
        MemoryStream ms = new MemoryStream();
        ResourceWriter rw = new ResourceWriter(ms);
        rw.AddResourceData("imageList1.ImageStream",
            "System.Windows.Forms.ImageListStreamer, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089",
            BuildStreamer());
        rw.Generate();
        byte[] result = ms.ToArray();
        rw.Close();
        return result;
    }

    // MS-NRBF: header, BinaryLibrary, ClassWithMembersAndTypes (Data = MemberReference to id 3),
    // ArraySinglePrimitive id 3 (the Data bytes), MessageEnd. The array must follow as its own record: written inline as
    // the member value, Mono's BinaryFormatter reports "Member 'Data' was not found".
    private static byte[] BuildStreamer()
    {
        byte[] data = BuildMsft();
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        w.Write((byte)0);
        w.Write(1);
        w.Write(-1);
        w.Write(1);
        w.Write(0);
        w.Write((byte)12);
        w.Write(2);
        w.Write("System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
        w.Write((byte)5);
        w.Write(1);
        w.Write("System.Windows.Forms.ImageListStreamer");
        w.Write(1);
        w.Write("Data");
        w.Write((byte)7);   // BinaryType PrimitiveArray
        w.Write((byte)2);   // PrimitiveType Byte
        w.Write(2);         // library id
        w.Write((byte)9);   // MemberReference
        w.Write(3);
        w.Write((byte)15);
        w.Write(3);
        w.Write(data.Length);
        w.Write((byte)2);
        w.Write(data);
        w.Write((byte)11);
        w.Flush();
        return ms.ToArray();
    }

    private static byte[] BuildMsft()
    {
        int rows = (ImageCount + PerRow - 1) / PerRow;
        int width = ImageSize * PerRow;
        int height = ImageSize * rows;
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        w.Write((ushort)0x4C49);                 // 'IL'
        w.Write((ushort)0x0101);                 // version
        w.Write((short)ImageCount);              // cCurImage
        w.Write((short)(rows * PerRow));         // cMaxImage
        w.Write((short)PerRow);                  // cGrow
        w.Write((short)ImageSize);               // cx
        w.Write((short)ImageSize);               // cy
        w.Write(-1);                             // bkcolor CLR_NONE
        w.Write((short)0x21);                    // ILC_COLOR32 | ILC_MASK
        for (int i = 0; i < 4; i++)
        {
            w.Write((short)-1);                  // no overlays
        }
        WriteBmp(w, width, height, 32, new byte[0], 0x00);
        WriteBmp(w, width, height, 1, new byte[] { 0, 0, 0, 0, 255, 255, 255, 0 }, 0xFF);
        w.Flush();
        byte[] raw = ms.ToArray();

        MemoryStream rle = new MemoryStream();
        rle.Write(new byte[] { (byte)'M', (byte)'S', (byte)'F', (byte)'t' }, 0, 4);
        int pos = 0;
        while (pos < raw.Length)
        {
            int run = 1;
            while (run < 255 && pos + run < raw.Length && raw[pos + run] == raw[pos])
            {
                run++;
            }
            rle.WriteByte((byte)run);
            rle.WriteByte(raw[pos]);
            pos += run;
        }
        return rle.ToArray();
    }

    // Bottom-up BI_RGB BMP with every byte of the bits set to fill (0 = transparent black, 0xFF = white mask bits).
    private static void WriteBmp(BinaryWriter w, int width, int height, int bits, byte[] palette, byte fill)
    {
        int stride = ((width * bits + 31) / 32) * 4;
        int offBits = 14 + 40 + palette.Length;
        w.Write((byte)'B');
        w.Write((byte)'M');
        w.Write(offBits);                        // bfSize: header only, as comctl32 writes it
        w.Write(0);
        w.Write(offBits);
        w.Write(40);
        w.Write(width);
        w.Write(height);
        w.Write((short)1);
        w.Write((short)bits);
        w.Write(0);
        w.Write(stride * height);                // biSizeImage
        w.Write(0);
        w.Write(0);
        w.Write(0);
        w.Write(0);
        w.Write(palette);
        for (int i = 0; i < stride * height; i++)
        {
            w.Write(fill);
        }
    }
}

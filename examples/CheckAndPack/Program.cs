using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

using Pelteza.Certificates.Check;
using Pelteza.Compress;

namespace CheckAndPack
{
    /// <summary>
    /// Example of the library jobs pkiStorage does not reach: the certificate check panel with
    /// VerifyChain, and SECOMPRESS packing and unpacking whole files.
    /// Usage: CheckAndPack certificate-file file-to-pack
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: CheckAndPack certificate-file file-to-pack");
                return 1;
            }

            // The check panel, hosted in a form as a program would host it.
            CertificateUserControl check = new CertificateUserControl();
            Form form = new Form();
            form.Text = "Certificate check";
            form.ClientSize = check.Size;
            form.Controls.Add(check);
            form.Show();

            bool valid = check.VerifyChain(new X509Certificate2(args[0]));
            Console.WriteLine("VerifyChain: " + valid);
            Console.WriteLine("ChainStatus: " + String.Join(", ", check.ChainStatus));

            string packed = args[1] + ".tfzip";
            string unpacked = args[1] + ".unpacked";
            SECOMPRESS compress = new SECOMPRESS();
            compress.CompressFile(args[1], packed);
            compress.UncompressFile(packed, unpacked);
            Console.WriteLine("packed: " + new FileInfo(args[1]).Length + " -> " + new FileInfo(packed).Length + " bytes");
            Console.WriteLine("unpacked: " + new FileInfo(unpacked).Length + " bytes");

            // The panel stays until its window is closed.
            Application.Run(form);
            return 0;
        }
    }
}

/*
 * Reports whether a driver package is installed by searching the system driver store for folders
 * matching siodrv.inf* and checking the signer of each folder's catalog.cat. It returns true at
 * the first catalog whose certificate subject contains a fixed publisher name. Catalogs without a
 * signature are skipped with a console message, and another message is written when nothing
 * matched.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace UsbConnectTest
{
    class InstallCheck
    {
        /// <summary>
        /// インストールチェック：フォルダ検索版(Path)
        /// </summary>
        public bool _InstallCheck()
        {
            //インストールを調べる	
            bool bInstallCheck = false;
            // AllDirectories also searches nested folders. This call sits outside the try, so a
            // missing or unreadable FileRepository throws to the caller.
            string[] dir = Directory.GetDirectories(Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\DriverStore\FileRepository", "siodrv.inf*", SearchOption.AllDirectories);

            for (int i = 0; i < dir.Length; i++)
            {
                if (File.Exists(dir[i] + @"\catalog.cat"))
                {
                    try
                    {
                        System.Security.Cryptography.X509Certificates.X509Certificate2 cert;
                        // CreateFromSignedFile throws for an unsigned file, which the catch below
                        // handles.
                        cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(System.Security.Cryptography.X509Certificates.X509Certificate.CreateFromSignedFile(dir[i] + @"\catalog.cat"));
                        if (cert.Subject.Contains("EVRELIO Corporation"))
                        {
                            Console.WriteLine("インストールされてる");
                            bInstallCheck = true;
                            break;
                        }

                    }
                    catch (Exception)
                    {
                        Console.WriteLine("署名がありません");
                    }
                }
            }

            if (bInstallCheck != true)
            {
                Console.WriteLine("インストールされてない");
            }
            return bInstallCheck;
        }
    }
}

/*
 * Tests that the Update and BuyNow forms read a vendor page from disk as lines of
 * ampersand-separated key=value pairs, keep only rows whose ProductId equals the number passed to
 * OnOpenHtmlFile, and fill their list views in page order. The update test also builds a real exam
 * package, points a row's Url at it as a file URI, and installs it into a temporary folder.
 */
using System;
using System.IO;
using GalrovioBuyNow;
using GalrovioUpdate;
using Xunit;

namespace MitaNo.Tests
{
    public class VendorPageTests
    {
        /// <summary>
        /// Writes the lines to a fixed file name in the folder and returns its path, which each
        /// test assigns to the form's html field.
        /// </summary>
        private static string WritePage(string sFolder, params string[] sLines)
        {
            string sPage = Path.Combine(sFolder, "page.6x.htm");
            File.WriteAllLines(sPage, sLines);
            return sPage;
        }

        [Fact]
        public void Update_ListsTheProductsExamsAndInstallsItsPackage()
        {
            string sFolder = TestExam.NewFolder();
            string sPackage = Path.Combine(sFolder, "SampleExam.zip");
            // The builder is given a build folder and the zip path, so the row below can point at
            // a package that exists.
            SampleExamBuilder.SampleExam.Main(new[] { Path.Combine(sFolder, "build"), sPackage });
            Update pUpdate = new Update();
            pUpdate.html = WritePage(sFolder, "<html><body><pre>",
                "ProductId=9&ExamName=SampleExam&Version=1&Url=" + new Uri(sPackage).AbsoluteUri + "&",
                "ProductId=7&ExamName=OtherExam&Version=3&Url=http://www.mocktest-vendor.example/Update/MockTest/OtherExam.zip&",
                "</pre></body></html>");
            pUpdate.dest_dir = Path.Combine(sFolder, "Update") + "/";
            pUpdate.base_dir = Path.Combine(sFolder, "install");
            Directory.CreateDirectory(pUpdate.dest_dir);

            // Only the ProductId=9 row is listed; the product 7 row is dropped, leaving one item
            // whose columns are exam name and version.
            pUpdate.OnOpenHtmlFile(9);
            Assert.Single(pUpdate.ExamList.Items);
            Assert.Equal("SampleExam", pUpdate.ExamList.Items[0].SubItems[0].Text);
            Assert.Equal("1", pUpdate.ExamList.Items[0].SubItems[1].Text);

            pUpdate.OnInstall(0);
            pUpdate.OnInstall(0);   // again, over the installed files
            Assert.True(pUpdate.bNewInstall);
            // Installed files land under DataBase/DefaultUser/<exam name> inside base_dir.
            Assert.True(File.Exists(Path.Combine(pUpdate.base_dir, "DataBase/DefaultUser/SampleExam/SampleExam.ctl")));
            Assert.True(File.Exists(Path.Combine(pUpdate.base_dir, "DataBase/DefaultUser/SampleExam/00010002/0010")));
        }

        [Fact]
        public void Update_PageOfAnotherProductListsNothing()
        {
            Update pUpdate = new Update();
            pUpdate.html = WritePage(TestExam.NewFolder(),
                "ProductId=7&ExamName=OtherExam&Version=3&Url=http://www.mocktest-vendor.example/Update/MockTest/OtherExam.zip&");
            // A page with no matching ProductId leaves the list empty rather than failing.
            pUpdate.OnOpenHtmlFile(9);
            Assert.Empty(pUpdate.ExamList.Items);
        }

        [Fact]
        public void BuyNow_ListsTheProductsPackagesWithPrices()
        {
            BuyNow pBuyNow = new BuyNow();
            pBuyNow.html = WritePage(TestExam.NewFolder(),
                "ProductId=9&Package=Full Version - 50 papers&Price=Rs. 499&Url=http://www.mocktest-vendor.example/buynow.php?package=full&",
                "ProductId=7&Package=Other Product&Price=Rs. 99&Url=http://www.mocktest-vendor.example/buynow.php?package=other&",
                "ProductId=9&Package=Ten papers&Price=Rs. 199&Url=http://www.mocktest-vendor.example/buynow.php?package=ten&");
            pBuyNow.OnOpenHtmlFile(9);
            // The product 7 row is skipped, so the two product 9 rows keep their page order and
            // "Ten papers" becomes index 1.
            Assert.Equal(2, pBuyNow.PackageList.Items.Count);
            Assert.Equal("Full Version - 50 papers", pBuyNow.PackageList.Items[0].SubItems[0].Text);
            Assert.Equal("Rs. 499", pBuyNow.PackageList.Items[0].SubItems[1].Text);
            Assert.Equal("Ten papers", pBuyNow.PackageList.Items[1].SubItems[0].Text);
        }
    }
}

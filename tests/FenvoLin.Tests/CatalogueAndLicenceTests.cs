/*
 * Checks three separate things: the XML round trip of catalogue types through SerializationHelper,
 * the trial licence counter kept encrypted in license.dat, and the equality rule of
 * DrawingProduct. Each licence test runs inside WithOwnHome, so it gets a licence file of its own
 * and reads the decrypted count back through Uses. Each also calls CheckLicence first, so the
 * trial file exists before it is rewritten or read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace FenvoLin.Tests
{
    /// <summary>The catalogue's XML files, the trial licence and DrawingProduct.Equals.</summary>
    public class CatalogueAndLicenceTests
    {
        [Fact]
        public void SerializationHelperWritesAndReadsCatalogueTypes()
        {
            const string file = "test-products.xml";
            var path = Path.Combine(Util.GetCurrentPath(), "Data", file);
            // Deleting first means data left by an earlier failed run cannot be read back.
            File.Delete(path);
            var product = new Product { Name = "Bend", Type = ProductType.YatayDonus, BodyRotation = ProductBodyRotation.LEFT, Conductive = ConductiveType.CU };
            product.Variations.Add(new ProductVariation { Stream = 800, StockCode = "S1", Weight = 12.5, Min = new Size3D(100, 200, 0), Max = new Size3D(900, 800, 0) });
            try
            {
                // A second write replaces the first.
                SerializationHelper.WriteData(SerializationHelper.SerializeObject(new List<Product> { product }), file);
                SerializationHelper.WriteData(SerializationHelper.SerializeObject(new List<Product> { product }), file);
                var read = SerializationHelper.ReadData<Product>(file);
                var variation = Assert.Single(Assert.Single(read).Variations);
                Assert.Equal(ConductiveType.CU, read[0].Conductive);
                Assert.Equal(ProductBodyRotation.LEFT, read[0].BodyRotation);
                Assert.Equal(800, variation.Stream);
                Assert.Equal(12.5, variation.Weight);
                // Max was built as Size3D(900, 800, 0), so B, its second component, reads back as
                // 800.
                Assert.Equal(800, variation.Max.B);
            }
            finally
            {
                File.Delete(path);
            }
            // Once the file is gone, ReadData gives an empty list rather than throwing.
            Assert.Empty(SerializationHelper.ReadData<Product>(file));
        }

        /// <summary>Runs the body with the application data folder in a fresh folder of its own.</summary>
        static void WithOwnHome(Action<string> body)
        {
            var home = Path.Combine(Path.GetTempPath(), "fenvolin-licence-" + Guid.NewGuid().ToString("N"));
            var old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // The licence file lands under XDG_CONFIG_HOME/FenvoLin, as the path handed to the
            // body shows, so a new temporary folder isolates each test; the old value is restored
            // and the folder removed even when the body throws.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            try { body(Path.Combine(home, "FenvoLin", "license.dat")); }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
                Directory.Delete(home, true);
            }
        }

        /// <summary>
        /// The file text is trimmed before decryption, and the result is the plain use string, such
        /// as 2|30.
        /// </summary>
        static string Uses(string file) => SecurityHelper.Decrypt(File.ReadAllText(file).Trim(), LicensingManager._driveId);

        [Fact]
        public void AFirstCheckWritesTheTrialAndCountsAUse()
        {
            WithOwnHome(file =>
            {
                Assert.True(LicensingManager.CheckLicence());
                // A fresh trial reads 2|30 after its first check, and each further check raises
                // the first number by one.
                Assert.Equal("2|30", Uses(file));
                Assert.True(LicensingManager.CheckLicence());
                Assert.Equal("3|30", Uses(file));
            });
        }

        [Fact]
        public void AUsedUpTrialIsRefused()
        {
            WithOwnHome(file =>
            {
                LicensingManager.CheckLicence();
                LicensingManager.WriteLicenceData("29|30");
                Assert.False(LicensingManager.CheckLicence());
                // A refused check leaves the count at 29 rather than raising it to 30.
                Assert.Equal("29|30", Uses(file));
            });
        }

        [Fact]
        public void AWrongKeyIsRefused()
        {
            WithOwnHome(file =>
            {
                LicensingManager.CheckLicence();
                // A properly encrypted string that is not a key is refused with false, while an
                // unencrypted one makes SetLicence throw; neither changes the trial count.
                Assert.False(LicensingManager.SetLicence(SecurityHelper.Encrypt("not a key", LicensingManager._driveId)));
                Assert.ThrowsAny<Exception>(() => LicensingManager.SetLicence("not a key"));
                Assert.Equal("2|30", Uses(file));
            });
        }

        static DrawingProduct Bend() => new DrawingProduct
        {
            Name = "Bend", Type = ProductType.YatayDonus, Stream = "630 A", StockCode = "S", OrderCode = "O",
            Size = new Size3D(300, 300, 0), Angle = 90, Direction = LineDirection.X, Weight = 10,
        };

        [Fact]
        public void DrawingProductsAreEqualByCatalogueValuesOnly()
        {
            var other = Bend();
            other.Position = new Autodesk.AutoCAD.Geometry.Point3d(5, 5, 5);
            // Position differs but Equals still holds, while a different Size breaks it.
            Assert.True(Bend().Equals(other));
            other.Size = new Size3D(300, 400, 0);
            Assert.False(Bend().Equals(other));
        }
    }
}

/*
 * Drives Form1 through FormDriver to check its device lists, its attach and detach buttons and the
 * link from output format to encode modes, asserting on control contents and on the message box
 * texts the driver collects. Parallel test runs are turned off for the whole assembly because each
 * FormDriver sets a process-wide environment variable, clears the shared SimpleRecord.* entries in
 * Home and walks Application.OpenForms, so two drivers running at once would disturb each other.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WasapiInputMixerRecorder.Tests
{
    using System.Linq;
    using System.Windows.Forms;

    public class DevicesAndFormatsTests
    {
        [Fact]
        public void StartListsDevicesAndTheSixFormats()
        {
            // Devices are given with "B mic" first, yet the capture list is expected as "A line",
            // "B mic", so the list comes out sorted by name, and the folder prefix is not part of
            // the shown name.
            using (var driver = new FormDriver(("record/B mic", 0, 0), ("record/A line", 0, 0), ("loopback/Speakers", 0, 0)))
            {
                Assert.Equal(new object[] { "A line", "B mic" }, driver.Get<ComboBox>("comboCaptureDevices").Items.Cast<object>());
                Assert.Equal(new object[] { "Speakers" }, driver.Get<ComboBox>("comboLoopbackDevices").Items.Cast<object>());
                Assert.Equal(6, driver.Get<ComboBox>("comboBoxOutputFormats").Items.Count);
                // Loading with devices of both kinds must raise no message box.
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void NoDeviceClosesTheFormWithItsMessage()
        {
            using (var driver = new FormDriver())
            {
                // With no device files at all the form closes itself, so the test waits for
                // disposal instead of pumping for a fixed time.
                driver.PumpUntil(() => driver.Form.IsDisposed);
                Assert.True(driver.Form.IsDisposed);
                Assert.StartsWith("No capture device detected", Assert.Single(driver.Messages));
            }
        }

        [Fact]
        public void AttachAndDetachCaptureAndLoopbackDevices()
        {
            using (var driver = new FormDriver(("record/Mic", 0, 0), ("loopback/Speakers", 0, 0)))
            {
                var attached = driver.Get<ListBox>("listBoxAttachedDevices");
                driver.Click("buttonAttachCaptureDevice");
                // The second click on the same device must add nothing, since the list checked
                // below holds only one capture entry.
                driver.Click("buttonAttachCaptureDevice");
                driver.Click("buttonAttachLoopbackDevice");
                Assert.Equal(new object[] { "[CAPTURE] Mic", "[LOOPBACK] Speakers" }, attached.Items.Cast<object>());
                // An attached device keeps its place in its combo box but gains the "(*) " prefix,
                // which detaching removes again.
                Assert.Equal("(*) Mic", driver.Get<ComboBox>("comboCaptureDevices").Items[0]);
                Assert.Equal("(*) Speakers", driver.Get<ComboBox>("comboLoopbackDevices").Items[0]);

                driver.Click("buttonDetachCaptureDevice");
                Assert.Equal(new object[] { "[LOOPBACK] Speakers" }, attached.Items.Cast<object>());
                driver.Click("buttonDetachLoopbackDevice");
                Assert.Empty(attached.Items);
                Assert.Equal("Mic", driver.Get<ComboBox>("comboCaptureDevices").Items[0]);
                Assert.Equal("Speakers", driver.Get<ComboBox>("comboLoopbackDevices").Items[0]);
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void OneKindOfDeviceAloneLoadsAndAttaches()
        {
            foreach (string strKind in new[] { "record", "loopback" })
                using (var driver = new FormDriver((strKind + "/Only", 0, 0)))
                {
                    // Detaching when nothing is attached, including for the kind that has no
                    // devices, must not raise a message.
                    driver.Click("buttonDetachCaptureDevice");
                    driver.Click("buttonDetachLoopbackDevice");
                    driver.Click(strKind == "record" ? "buttonAttachCaptureDevice" : "buttonAttachLoopbackDevice");
                    Assert.Single(driver.Get<ListBox>("listBoxAttachedDevices").Items);
                    Assert.Empty(driver.Messages);
                }
        }

        [Fact]
        public void ChoosingAFormatRefillsTheEncodeModes()
        {
            using (var driver = new FormDriver(("record/Mic", 0, 0), ("loopback/Speakers", 0, 0)))
            {
                var formats = driver.Get<ComboBox>("comboBoxOutputFormats");
                var modes = driver.Get<ComboBox>("comboBoxEncodeModes");
                var lists = new System.Collections.Generic.List<string>();
                for (int i = 0; i < formats.Items.Count; i++)
                {
                    // Setting SelectedIndex raises the selection change handler at once, so the
                    // modes are already refilled when they are read.
                    formats.SelectedIndex = i;
                    Assert.Equal(0, modes.SelectedIndex);
                    lists.Add(string.Join("|", modes.Items.Cast<string>()));
                }
                // Joining each mode list with "|" makes it one string, so equal counts before and
                // after Distinct prove that no two formats share the same mode list.
                Assert.Equal(lists.Count, lists.Distinct().Count());
            }
        }
    }
}

/*
 * Windows Forms dialog that activates, returns and refreshes licenses through a licensing client
 * and lists the features held in local trusted storage. The button handlers follow one sequence:
 * make sure the trusted-storage folder exists, create a licensing instance for it in the static
 * m_licensing, set the host ID from the serial number, and load trusted storage. They then build a
 * capability request, send it to serverUrl and process the reply. Static fields carry state
 * between these steps: _collectionToReset feeds returned features into the request options, and
 * _hideMessagesBox silences response dialogs. Handlers that get past loading trusted storage
 * finish with SetAllLicenses, which reopens storage and redraws the license list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FlxDotNetClient;
using btFy13pd5uf4WC4h18;

namespace SolriNex
{
	public class SolriNex : Form
	{
		/// <summary>
		/// currentFeature starts empty and nothing in this class assigns it again, so the
		/// FeatureNotFound message in HandleException shows an empty feature. _collectionToReset
		/// starts null, so GenerateRequestOptions adds no desired features until a release has
		/// captured some.
		/// </summary>
		static SolriNex()
		{
			SolriNex.serverUrl = "http://licensing.example";
			SolriNex.processingCapabilityResponse = "processing the capability response";
			SolriNex.acquiringLicense = "acquiring license";
			SolriNex.currentFeature = string.Empty;
			SolriNex._hideMessagesBox = false;
			SolriNex._collectionToReset = null;
		}
		public SolriNex()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// An empty code returns at once without refreshing the list. The using block disposes the
		/// licensing instance before SetAllLicenses creates a fresh one. An exception inside the
		/// block goes to HandleException and the list is still refreshed; a trusted-storage failure
		/// returns before the refresh.
		/// </summary>
		private void buttonActivate_Click(object sender, EventArgs e)
		{
			string text = string.Empty;
			if (string.IsNullOrEmpty(this.textActivationCode.Text))
			{
				return;
			}
			try
			{
				string folder = Utils.GetFolderTrustedStorage();
				Directory.CreateDirectory(folder);
				using (SolriNex.m_licensing = LicensingFactory.GetLicensing(IdentityData.IdentityClientPrinefen.IdentityData, folder))
				{
					this.SetHostID();
					if (!Utils.AddTrustedStorage(SolriNex.m_licensing, ref text))
					{
						// text was filled through ref by AddTrustedStorage and is appended so the
						// dialog shows why loading failed.
						MessageBox.Show(kgbOBx7BanbFa22Hp9.ol99ukmDA(16) + text, kgbOBx7BanbFa22Hp9.ol99ukmDA(96), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					else if (SolriNex.SendCapabilityRequest(this.textActivationCode.Text))
					{
						MessageBox.Show(kgbOBx7BanbFa22Hp9.ol99ukmDA(122), kgbOBx7BanbFa22Hp9.ol99ukmDA(96), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}
			catch (Exception exc)
			{
				SolriNex.HandleException(exc);
			}
			this.SetAllLicenses();
		}
		/// <summary>
		/// The return path runs only when the activation box is empty; otherwise the handler just
		/// refreshes the list.
		/// </summary>
		private void buttonRelease_Click(object sender, EventArgs e)
		{
			string text = string.Empty;
			if (!string.IsNullOrEmpty(this.textActivationCode.Text))
			{
				this.SetAllLicenses();
			}
			else
			{
				try
				{
					string folder = Utils.GetFolderTrustedStorage();
					Directory.CreateDirectory(folder);
					using (SolriNex.m_licensing = LicensingFactory.GetLicensing(IdentityData.IdentityClientPrinefen.IdentityData, folder))
					{
						this.SetHostID();
						if (!Utils.AddTrustedStorage(SolriNex.m_licensing, ref text))
						{
							MessageBox.Show(kgbOBx7BanbFa22Hp9.ol99ukmDA(168) + text, kgbOBx7BanbFa22Hp9.ol99ukmDA(96), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}
						else
						{
							// The client features must be captured before Delete removes the
							// license files, because GenerateRequestOptions reads this snapshot
							// afterwards to list each feature in the request.
							SolriNex._collectionToReset = SolriNex.m_licensing.LicenseManager.GetFeatureCollection(LicenseSourceOption.Client);
							if (!SolriNex.m_licensing.Administration.Delete(DeleteOption.ReturnLicensesAndRemoveLicenseFiles))
							{
								MessageBox.Show(kgbOBx7BanbFa22Hp9.ol99ukmDA(252), kgbOBx7BanbFa22Hp9.ol99ukmDA(96), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								return;
							}
							else
							{
								SolriNex.m_licensing.LicenseManager.ReturnAllLicenses();
								SolriNex.m_licensing.LicenseManager.Reset();
								// Passing null selects the reset branch in GenerateRequestOptions,
								// which uses the collection captured above.
								if (SolriNex.SendCapabilityRequest(null))
								{
									MessageBox.Show(kgbOBx7BanbFa22Hp9.ol99ukmDA(310), kgbOBx7BanbFa22Hp9.ol99ukmDA(96), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								}
							}
						}
					}
				}
				catch (Exception exc)
				{
					SolriNex.HandleException(exc);
				}
				this.SetAllLicenses();
			}
		}
		/// <summary>
		/// Sends a request with a fixed rights ID while response dialogs are suppressed.
		/// _hideMessagesBox is set only after trusted storage loads, so the early return never
		/// leaves it true. It is cleared after the try, so an exception also resets it.
		/// </summary>
		private void buttonCheckOnServer_Click(object sender, EventArgs e)
		{
			string text = string.Empty;
			try
			{
				string folder = Utils.GetFolderTrustedStorage();
				Directory.CreateDirectory(folder);
				using (SolriNex.m_licensing = LicensingFactory.GetLicensing(IdentityData.IdentityClientPrinefen.IdentityData, folder))
				{
					this.SetHostID();
					if (!Utils.AddTrustedStorage(SolriNex.m_licensing, ref text))
					{
						MessageBox.Show(kgbOBx7BanbFa22Hp9.ol99ukmDA(16) + text, kgbOBx7BanbFa22Hp9.ol99ukmDA(96), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					else
					{
						SolriNex._hideMessagesBox = true;
						// The result is ignored: while _hideMessagesBox is true,
						// ShowCapabilityResponseDetails returns false without reading the
						// response.
						SolriNex.SendCapabilityRequest(kgbOBx7BanbFa22Hp9.ol99ukmDA(348));
					}
				}
			}
			catch (Exception exc)
			{
				SolriNex.HandleException(exc);
			}
			SolriNex._hideMessagesBox = false;
			this.SetAllLicenses();
		}
		/// <summary>
		/// Exactly one of the two buttons is enabled: Activate when the box has text, Release when
		/// it is empty.
		/// </summary>
		private void textActivationCode_TextChanged(object sender, EventArgs e)
		{
			this.buttonActivate.Enabled = !string.IsNullOrEmpty(this.textActivationCode.Text);
			this.buttonRelease.Enabled = string.IsNullOrEmpty(this.textActivationCode.Text);
		}
		/// <summary>
		/// Shows the storage path and serial number, and creates the folder if it is missing. The
		/// button state is set from the box contents. Because the box is empty at load, Activate
		/// starts disabled. The list is then filled from storage.
		/// </summary>
		private void SolriNex_Load(object sender, EventArgs e)
		{
			string folderTrustedStorage = Utils.GetFolderTrustedStorage();
			this.txtPath.Text = folderTrustedStorage;
			if (!Directory.Exists(folderTrustedStorage))
			{
				Directory.CreateDirectory(folderTrustedStorage);
			}
			this.buttonActivate.Enabled = !string.IsNullOrEmpty(this.textActivationCode.Text);
			this.buttonRelease.Enabled = string.IsNullOrEmpty(this.textActivationCode.Text);
			this.txtSerialNumber.Text = Utils.GetSerialNumberString();
			this.SetAllLicenses();
		}
		/// <summary>
		/// Needs m_licensing already created with trusted storage loaded. The request is serialized
		/// to bytes and sent as one binary message, and the reply comes back through the out
		/// parameter. For an Info operation the &amp;&amp; short-circuits, so the reply is never
		/// processed and false is returned.
		/// </summary>
		private static bool SendCapabilityRequest(string activationCode)
		{
			ICapabilityRequestOptions capabilityRequestOptions = SolriNex.GenerateRequestOptions(activationCode);
			ICapabilityRequestData capabilityRequestData = SolriNex.m_licensing.LicenseManager.CreateCapabilityRequest(capabilityRequestOptions);
			byte[] bytes = capabilityRequestData.ToArray();
			byte[] response;
			ICommClient commClient = CommFactory.Create(SolriNex.serverUrl);
			commClient.SendBinaryMessage(bytes, out response);
			return capabilityRequestOptions.Operation != CapabilityRequestOperation.Info && SolriNex.ProcessCapabilityResponse(response);
		}
		private static bool ProcessCapabilityResponse(byte[] binCapResponse)
		{
			ICapabilityResponse response = SolriNex.m_licensing.LicenseManager.ProcessCapabilityResponse(binCapResponse);
			return SolriNex.ShowCapabilityResponseDetails(response);
		}
		/// <summary>
		/// Returns true only when the response has no status entries, and shows one error dialog
		/// per entry. For example, two entries give two dialogs and false, while zero entries give
		/// true.
		/// </summary>
		private static bool ShowCapabilityResponseDetails(ICapabilityResponse response)
		{
			if (SolriNex._hideMessagesBox)
			{
				return false;
			}
			if (response.Status.Count > 0)
			{
				foreach (IResponseStatus responseStatus in response.Status)
				{
					MessageBox.Show(string.Format(kgbOBx7BanbFa22Hp9.ol99ukmDA(488), responseStatus.CodeDescription), kgbOBx7BanbFa22Hp9.ol99ukmDA(536), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			return response.Status.Count == 0;
		}
		/// <summary>
		/// There are three cases. A non-empty code is added as a rights ID with count 1. A null or
		/// empty code with a captured collection lists every captured feature, with 0 as the third
		/// FeatureData argument, and sets AddOrUpdate. A null or empty code without a collection
		/// leaves the operation at its default. ForceResponse is set in every case.
		/// </summary>
		private static ICapabilityRequestOptions GenerateRequestOptions(string activationCode)
		{
			ICapabilityRequestOptions capabilityRequestOptions = SolriNex.m_licensing.LicenseManager.CreateCapabilityRequestOptions();
			if (string.IsNullOrEmpty(activationCode))
			{
				if (SolriNex._collectionToReset != null)
				{
					SolriNex.m_licensing.LicenseManager.CreateDesiredFeatureOptions();
					foreach (IFeature feature in SolriNex._collectionToReset)
					{
						FeatureData desiredFeature = new FeatureData(feature.Name, feature.Version, 0L);
						capabilityRequestOptions.AddDesiredFeature(desiredFeature);
					}
					capabilityRequestOptions.Operation = CapabilityRequestOperation.AddOrUpdate;
				}
			}
			else
			{
				capabilityRequestOptions.AddRightsId(activationCode, 1);
			}
			capabilityRequestOptions.ForceResponse = true;
			return capabilityRequestOptions;
		}
		/// <summary>
		/// The first line always names the exception type. For PublicLicensingException, the four
		/// intervention failures add processingCapabilityResponse as context, FeatureNotFound adds
		/// acquiringLicense and currentFeature, and other codes add the full ToString. Any other
		/// exception adds only its Message.
		/// </summary>
		private static void HandleException(Exception exc)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine(string.Format(kgbOBx7BanbFa22Hp9.ol99ukmDA(574), exc.GetType()));
			PublicLicensingException ex = exc as PublicLicensingException;
			if (ex != null)
			{
				switch (ex.ErrorCode)
				{
				case ErrorCode.InterventionFailedLicenseNoLongerAvailable:
				case ErrorCode.InterventionFailedConfirmationCodeRequired:
				case ErrorCode.InterventionFailedLocalTimeViolation:
				case ErrorCode.InterventionFailedConfirmationCodeIncorrect:
					stringBuilder.Append(string.Format(kgbOBx7BanbFa22Hp9.ol99ukmDA(612), SolriNex.processingCapabilityResponse, ex));
					break;
				case ErrorCode.FeatureNotFound:
					stringBuilder.Append(string.Format(kgbOBx7BanbFa22Hp9.ol99ukmDA(632), SolriNex.acquiringLicense, SolriNex.currentFeature, ex));
					break;
				default:
					stringBuilder.Append(ex.ToString());
					break;
				}
			}
			else
			{
				stringBuilder.Append(exc.Message);
			}
			MessageBox.Show(stringBuilder.ToString(), kgbOBx7BanbFa22Hp9.ol99ukmDA(536), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		/// <summary>
		/// Uses the same serial number shown in txtSerialNumber. Every caller runs this before
		/// AddTrustedStorage, and it does nothing when m_licensing is null.
		/// </summary>
		private void SetHostID()
		{
			if (SolriNex.m_licensing != null)
			{
				SolriNex.m_licensing.CustomHostId = Utils.GetSerialNumberString();
			}
		}
		/// <summary>
		/// Each failure gets its own dialog, and the reason comes back through ref text. Unlike the
		/// handlers, it does not create the folder first; it relies on Load or the handler that
		/// called it having done so.
		/// </summary>
		private void SetAllLicenses()
		{
			string text = string.Empty;
			// This instance uses the folder from Utils.GetFolderTrustedStorage, the same
			// LocalApplicationData subfolder the button handlers use. It is disposed in the
			// finally even when trusted storage fails to load.
			ILicensing licensing = SolriNex.m_licensing = LicensingFactory.GetLicensing(IdentityData.IdentityClientPrinefen.IdentityData, Utils.GetFolderTrustedStorage());
			try
			{
				this.SetHostID();
				if (!Utils.AddTrustedStorage(SolriNex.m_licensing, ref text))
				{
					MessageBox.Show(kgbOBx7BanbFa22Hp9.ol99ukmDA(660) + text, kgbOBx7BanbFa22Hp9.ol99ukmDA(96), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					IFeatureCollection featureCollection;
					if (!Utils.GetAllLicenses(SolriNex.m_licensing, out featureCollection, ref text))
					{
						MessageBox.Show(kgbOBx7BanbFa22Hp9.ol99ukmDA(770) + text, kgbOBx7BanbFa22Hp9.ol99ukmDA(96), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						this.ShowAllLicenses(featureCollection);
					}
				}
			}
			finally
			{
				if (licensing != null)
				{
					licensing.Dispose();
				}
			}
		}
		/// <summary>
		/// The array is sized from Count and filled in enumeration order, then assigned in one
		/// step. An empty collection therefore just clears the box. A missing Expiration is
		/// replaced by a fixed string.
		/// </summary>
		private void ShowAllLicenses(IFeatureCollection featureCollection)
		{
			this.txtLicenses.Clear();
			int index = 0;
			string[] lines = new string[featureCollection.Count];
			foreach (IFeature feature in featureCollection)
			{
				string text = feature.Expiration.HasValue ? feature.Expiration.ToString() : kgbOBx7BanbFa22Hp9.ol99ukmDA(846);
				lines[index++] = string.Format(kgbOBx7BanbFa22Hp9.ol99ukmDA(868), this.GetDescription(feature.Name), text);
			}
			this.txtLicenses.Lines = lines;
		}
		/// <summary>
		/// Names are compared in order and the first match wins. Any name not listed gets the final
		/// fallback text.
		/// </summary>
		private string GetDescription(string name)
		{
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(902))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(1606);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(922))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(1642);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(944))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(1686);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(970))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(1730);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(994))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(1766);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1032))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(1836);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1048))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(1868);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1076))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(1910);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1118))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(1968);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1154))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2020);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1186))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2058);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1220))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2106);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1252))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2154);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1284))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2206);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1316))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2260);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1348))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2302);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1384))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2354);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1416))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2400);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1448))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2452);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1480))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2498);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1514))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2554);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1546))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2592);
			}
			if (name == kgbOBx7BanbFa22Hp9.ol99ukmDA(1578))
			{
				return kgbOBx7BanbFa22Hp9.ol99ukmDA(2652);
			}
			return kgbOBx7BanbFa22Hp9.ol99ukmDA(2708);
		}
		/// <summary>
		/// Disposes only the designer components; licensing instances are disposed by their own
		/// using or finally blocks.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// buttonRelease, txtPath and label2 start hidden, so the return path and storage path are
		/// not visible by default. AcceptButton ties the Enter key to buttonActivate.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.textActivationCode = new TextBox();
			this.buttonActivate = new Button();
			this.buttonRelease = new Button();
			this.txtPath = new TextBox();
			this.label2 = new Label();
			this.txtSerialNumber = new TextBox();
			this.label3 = new Label();
			this.txtLicenses = new TextBox();
			this.label4 = new Label();
			this.buttonCheckOnServer = new Button();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(13, 13);
			this.label1.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(2726);
			this.label1.Size = new Size(85, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = kgbOBx7BanbFa22Hp9.ol99ukmDA(2742);
			this.textActivationCode.Location = new Point(13, 30);
			this.textActivationCode.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(2778);
			this.textActivationCode.Size = new Size(505, 20);
			this.textActivationCode.TabIndex = 1;
			this.textActivationCode.TextChanged += new EventHandler(this.textActivationCode_TextChanged);
			this.buttonActivate.Cursor = Cursors.Default;
			this.buttonActivate.Location = new Point(298, 56);
			this.buttonActivate.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(2818);
			this.buttonActivate.Size = new Size(139, 23);
			this.buttonActivate.TabIndex = 2;
			this.buttonActivate.Text = kgbOBx7BanbFa22Hp9.ol99ukmDA(2850);
			this.buttonActivate.UseVisualStyleBackColor = true;
			this.buttonActivate.Click += new EventHandler(this.buttonActivate_Click);
			this.buttonRelease.Location = new Point(443, 56);
			this.buttonRelease.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(2886);
			this.buttonRelease.Size = new Size(75, 23);
			this.buttonRelease.TabIndex = 3;
			this.buttonRelease.Text = kgbOBx7BanbFa22Hp9.ol99ukmDA(2916);
			this.buttonRelease.UseVisualStyleBackColor = true;
			this.buttonRelease.Visible = false;
			this.buttonRelease.Click += new EventHandler(this.buttonRelease_Click);
			this.txtPath.Location = new Point(130, 116);
			this.txtPath.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(2934);
			this.txtPath.ReadOnly = true;
			this.txtPath.Size = new Size(388, 20);
			this.txtPath.TabIndex = 5;
			this.txtPath.Visible = false;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(13, 119);
			this.label2.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(2952);
			this.label2.Size = new Size(111, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = kgbOBx7BanbFa22Hp9.ol99ukmDA(2968);
			this.label2.Visible = false;
			this.txtSerialNumber.Location = new Point(130, 142);
			this.txtSerialNumber.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(3014);
			this.txtSerialNumber.ReadOnly = true;
			this.txtSerialNumber.Size = new Size(388, 20);
			this.txtSerialNumber.TabIndex = 7;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(48, 145);
			this.label3.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(3048);
			this.label3.Size = new Size(76, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = kgbOBx7BanbFa22Hp9.ol99ukmDA(3064);
			this.txtLicenses.Location = new Point(130, 168);
			this.txtLicenses.Multiline = true;
			this.txtLicenses.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(3096);
			this.txtLicenses.ReadOnly = true;
			this.txtLicenses.Size = new Size(388, 158);
			this.txtLicenses.TabIndex = 9;
			this.label4.AutoSize = true;
			this.label4.Location = new Point(24, 171);
			this.label4.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(3122);
			this.label4.Size = new Size(100, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = kgbOBx7BanbFa22Hp9.ol99ukmDA(3138);
			this.buttonCheckOnServer.Cursor = Cursors.Default;
			this.buttonCheckOnServer.Location = new Point(12, 56);
			this.buttonCheckOnServer.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(3180);
			this.buttonCheckOnServer.Size = new Size(159, 23);
			this.buttonCheckOnServer.TabIndex = 10;
			this.buttonCheckOnServer.Text = kgbOBx7BanbFa22Hp9.ol99ukmDA(3222);
			this.buttonCheckOnServer.UseVisualStyleBackColor = true;
			this.buttonCheckOnServer.Click += new EventHandler(this.buttonCheckOnServer_Click);
			this.AcceptButton = this.buttonActivate;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(530, 337);
			base.Controls.Add(this.buttonCheckOnServer);
			base.Controls.Add(this.txtLicenses);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.txtSerialNumber);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.txtPath);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.buttonRelease);
			base.Controls.Add(this.buttonActivate);
			base.Controls.Add(this.textActivationCode);
			base.Controls.Add(this.label1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(96);
			base.ShowIcon = false;
			this.Text = kgbOBx7BanbFa22Hp9.ol99ukmDA(3274);
			base.Load += new EventHandler(this.SolriNex_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		private IContainer components;
		/// <summary>
		/// Holds the most recently created instance, which is disposed when its using or finally
		/// block ends, so it is usable only inside those blocks.
		/// </summary>
		private static ILicensing m_licensing;
		/// <summary>
		/// The endpoint passed to CommFactory.Create for every capability request.
		/// </summary>
		private static string serverUrl;
		private Label label1;
		private TextBox textActivationCode;
		private Button buttonActivate;
		private Button buttonRelease;
		private TextBox txtPath;
		private Label label2;
		private TextBox txtSerialNumber;
		private Label label3;
		private TextBox txtLicenses;
		private Label label4;
		private Button buttonCheckOnServer;
		private static readonly string processingCapabilityResponse;
		private static readonly string acquiringLicense;
		private static string currentFeature;
		/// <summary>
		/// While true, ShowCapabilityResponseDetails shows nothing and returns false.
		/// </summary>
		private static bool _hideMessagesBox;
		/// <summary>
		/// Set by the return path and kept afterwards, so later requests made with an empty code
		/// still list these features.
		/// </summary>
		private static IFeatureCollection _collectionToReset;
	}
}

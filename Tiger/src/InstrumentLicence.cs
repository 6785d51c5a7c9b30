using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Tiger
{
	/// <summary>
	/// One feature of an instrument's feature licence.
	/// </summary>
	public class Feature
	{
		public string name;
		public string id;
		public bool enabled;

		/// <summary>
		/// The last day the feature works; MaxValue when it does not expire.
		/// </summary>
		public DateTime expires = DateTime.MaxValue;

		public bool IsEnabled()
		{
			return enabled && (DateTime.Today <= expires);
		}

		public string Status()
		{
			if (!enabled)
			{
				return Language.Disabled;
			}
			if (expires == DateTime.MaxValue)
			{
				return Language.Enabled;
			}
			return (DateTime.Today <= expires ? Language.Enabled_until : Language.Expired) + " " + expires.ToShortDateString();
		}
	}

	/// <summary>
	/// The features the instrument reports as licensed to it (features.iss, checked by the
	/// instrument when it was written): a "Created,&lt;when&gt;" line, then one
	/// "&lt;id&gt;,&lt;name&gt;,&lt;1|0&gt;[,&lt;last day yyyy-MM-dd&gt;]" line a feature. With no
	/// feature data nothing is enabled.
	/// </summary>
	public class InstrumentLicence
	{
		public enum FeatureId
		{
			Datalog, Healthcare, Lite, SafeGasBlank, RecalibrationForm, DataLogPlus, TigerSelect, TigerPID,
			TigerIR, TigerXP, HealthAndSafety, DLP, UNITS_UPB, DCVD, TWA, LOGA, LOGE, LOGD
		}

		public string WhenCreated = "";
		public List<Feature> Features;

		public InstrumentLicence()
		{
		}

		public InstrumentLicence(byte[] featureData)
		{
			Features = new List<Feature>();
			StringReader sr = new StringReader(Encoding.ASCII.GetString(featureData));
			string line;
			while ((line = sr.ReadLine()) != null)
			{
				string[] parts = line.Split(',');
				if (parts[0] == "Created" && parts.Length > 1)
				{
					WhenCreated = parts[1].Trim();
				}
				else if (parts.Length >= 3)
				{
					Feature feature = new Feature();
					feature.id = parts[0].Trim();
					feature.name = parts[1].Trim();
					feature.enabled = parts[2].Trim() == "1";
					if (parts.Length > 3)
					{
						feature.expires = DateTime.ParseExact(parts[3].Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
					}
					Features.Add(feature);
				}
			}
		}

		public bool FeatureEnabled(FeatureId id)
		{
			if (Features != null)
			{
				foreach (Feature feature in Features)
				{
					if (feature.id == id.ToString() && feature.IsEnabled())
					{
						return true;
					}
				}
			}
			return false;
		}
	}

	/// <summary>
	/// The program's own licence (licence.isu), issued by the maker for one user. Only the maker's
	/// key can vouch for such a file and this program holds none, so no file is accepted and every
	/// feature stays off.
	/// </summary>
	public class SoftwareLicence
	{
		public enum FeatureId { LogoEdit, Service, FeatureManagement, GasFactor, LoadGasTableFromCsv, X, CubDiagnosticsX }

		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(SoftwareLicence));

		public void LoadFromFile(string userId, string file)
		{
			if (File.Exists(file))
			{
				log.Warn("Licence " + file + " for user " + userId + " cannot be verified: no feature enabled");
			}
		}

		public bool FeatureEnabled(FeatureId id)
		{
			return false;
		}
	}
}

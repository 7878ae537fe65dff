using System.Security.Cryptography;
using System.Text;

namespace OncoBox2.Core;

public record CenterInfo
{
	Guid _id;
	OrganSystem _organ = OrganSystem.None;
	string _registrationNumber = "";
	string _klinikId = "";
	string _center = "";
	string _locationOrClinic = "";
	DateTime _firstRegistration = new DateTime(2000, 1, 1, 12, 0, 0, 0, DateTimeKind.Utc);

	// Speichert diesen, denn die Key Berechnung innerhalb der Invalids-Datei auswertung kann sonst sehr lange dauern.
	string _lastId = "";
	string _lastKey = "";

	/// <summary>
	/// ATTENTION: Id == Guid.Empty for "NotAListedCenter"
	/// </summary>
	public Guid Id { get => _id; set => _id = value; }
	public OrganSystem Organ { get => _organ; set => _organ = value; }
	public string RegistrationNumber { get => _registrationNumber; set => _registrationNumber = value; }
	public string KlinikId { get => _klinikId; set => _klinikId = value; }
	public string Center { get => _center; set => _center = value; }
	public string LocationOrClinic { get => _locationOrClinic; set => _locationOrClinic = value; }
	public DateTime FirstRegistration { get => _firstRegistration; set => _firstRegistration = value; }

	/// <summary>
	/// Calculate a hash value of the concat of RegistrationNumber and AuditYear. 
	/// </summary>
	public string Key
	{
		get {
			return GetKey();
		}
	}

	string GetKey()
	{
		// Lowercased and space-free so that "AB 12" and "ab12" give the same key, e.g. "ab122026".
		var id = RegistrationNumber.ToLowerInvariant().Replace(" ", "") + AppConstants.AuditYear;

		// Unlisted centers (empty Id) share one key per organ and year, whatever their
		// registration number.
		if(Id == Guid.Empty)
		{
			id = "unlisted center:" + Organ.Value + ":" + AppConstants.AuditYear;
		}

		// The cached key is reused only while the input string is unchanged, so changing a
		// property still gives a new key.
		if (_lastId == id)
		{
			return _lastKey;
		}

		using MD5 md5 = MD5.Create();
		byte[] md5Data = md5.ComputeHash(Encoding.UTF8.GetBytes(id));

		_lastId = id;
		// Lowercase hex, always 32 characters.
		_lastKey = Convert.ToHexString(md5Data).ToLowerInvariant();

		return _lastKey;
	}
}

/*
 * Enumerations for AdColony ad settings: demographic metadata (education, gender, marital status),
 * ad orientation, zone type and in-app purchase engagement kind, each with explicit integer values
 * starting at zero.
 */
namespace AdColony {
	public enum AdMetadataEducationLevelType {
		/// <summary>
		/// Unknown is zero, so an unset field of this type defaults to it.
		/// </summary>
		Unknown = 0,
		GradeSchool = 1,
		SomeHighSchool = 2,
		HighSchool = 3,
		SomeCollege = 4,
		AssociateDegree = 5,
		BachelorDegree = 6,
		GraduateDegree = 7
	}

	public enum AdMetadataGenderType {
		Unknown = 0,
		Male = 1,
		Female = 2
	}

	public enum AdMetadataMaritalStatusType {
		Unknown = 0,
		Single = 1,
		Married = 2
	}

	public enum AdOrientationType {
		AdColonyOrientationPortrait = 0,
		AdColonyOrientationLandscape = 1,
		AdColonyOrientationAll = 2
	}

	public enum AdZoneType {
		AdColonyZoneTypeInterstitial = 0,
		AdColonyZoneTypeBanner = 1,
		AdColonyZoneTypeNative = 2
	}

	public enum AdsIAPEngagementType {
		AdColonyIAPEngagementEndCard = 0,
		AdColonyIAPEngagementOverlay = 1
	}
}

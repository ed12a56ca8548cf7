/// <summary>
/// Declares plain enums with no code using them here. Where a member has an explicit number, that
/// number is what an int cast gives and what it maps back from. Otherwise the members count up from
/// zero in the order they are listed.
/// </summary>
public enum AN_Bool{ Yes, No }
public enum AN_CameraCaptureType{ Thumbnail, FullSizePhoto }
public enum AN_InAppType{ Consumable, NonConsumable, Subscription }
/// <summary>
/// RESULT_LICENSED is 0 and each later member is one more, so reordering members changes every
/// number an int mapping relies on.
/// </summary>
public enum AN_LicenseRequestResult { 
	RESULT_LICENSED,
	RESULT_RETRY,
	RESULT_NOT_LICENSED,
	ERROR_CHECK_IN_PROGRESS,
	ERROR_INVALID_PACKAGE_NAME,
	ERROR_INVALID_PUBLIC_KEY,
	ERROR_MISSING_PERMISSION,
	ERROR_NON_MATCHING_UID,
	ERROR_NOT_MARKET_MANAGED,
	ERROR_UNKNOWN
}
public enum AN_PlusBtnAnnotation{ ANNOTATION_NONE, ANNOTATION_BUBBLE, ANNOTATION_INLINE }
public enum AN_PlusBtnSize{ SIZE_SMALL, SIZE_MEDIUM, SIZE_TALL, SIZE_STANDARD }
/// <summary>
/// Values start at 1, so the default value 0 matches no member; the same holds for the next enum.
/// </summary>
public enum AN_SoomlaEventType{ SOOMLA_EVENT_STARTED = 1, SOOMLA_EVENT_FINISHED = 2, SOOMLA_EVENT_CNACELED = 3, SOOMLA_EVENT_FAILED = 4 }
public enum AN_SoomlaSocialProvider{ FACEBOOK = 1, TWITTER = 2, GOOGLE = 3, INSTAGRAM = 4 }
/// <summary>
/// These values match Android's Activity result codes, where OK is -1 and cancelled is 0.
/// </summary>
public enum AdroidActivityResultCodes { RESULT_OK = -1, RESULT_CANCELED = 0, RESULT_FIRST_USER = 1 }
public enum AndroidCameraImageFormat { JPG, PNG }
public enum AndroidDialogResult{ YES, NO, RATED, REMIND, DECLINED, CLOSED }
/// <summary>
/// JANUARY is 0, one less than DateTime.Month for the same month.
/// </summary>
public enum AndroidMonth{ JANUARY, FEBRUARY, MARCH, APRIL, MAY, JUNE, JULY, AUGUST, SEPTEMBER, OCTOBER, NOVEMBER, DECEMBER }
/// <summary>
/// Values start at 1, so a zero-initialised field matches no banner size.
/// </summary>
public enum GADBannerSize{ BANNER = 1, SMART_BANNER = 2, FULL_BANNER = 3, LEADERBOARD = 4, MEDIUM_RECTANGLE = 5 }
public enum GADInAppResolution{ RESOLUTION_SUCCESS, RESOLUTION_FAILURE, RESOLUTION_INVALID_PRODUCT, RESOLUTION_CANCELLED }
/// <summary>
/// Here GLOBAL is 1 and FRIENDS is 0, the reverse of GPCollectionType, so casting one enum to the
/// other through int swaps them.
/// </summary>
public enum GK_CollectionType{ GLOBAL = 1, FRIENDS = 0 }
public enum GK_InviteRecipientResponse { Accepted, Declined, Failed, Incompatible, UnableToConnect, NoAnswer }
public enum GK_MatchSendDataMode { RELIABLE, UNRELIABLE }
public enum GK_MatchType { TurnBased, RealTime }
public enum GK_PhotoSize{ GKPhotoSizeSmall, GKPhotoSizeNormal }
public enum GK_PlayerConnectionState { Unknown, Connected, Disconnected }
/// <summary>
/// TODAY is 0, WEEK is 1 and ALL_TIME is 2, the same numbers as GPBoardTimeSpan.
/// </summary>
public enum GK_TimeSpan { ALL_TIME = 2, WEEK = 1, TODAY = 0 }
public enum GK_TurnBasedMatchOutcome { None, Quit, Won, Lost, Tied, TimeExpired, First, Second, Third, Fourth }
public enum GK_TurnBasedMatchStatus { Unknown, Open, Ended, Matching }
public enum GK_TurnBasedParticipantStatus { Unknown, Invited, Declined, Matching, Active, Done }
public enum GPAchievementState{ STATE_UNLOCKED, STATE_REVEALED, STATE_HIDDEN }
public enum GPAchievementType{ TYPE_STANDARD, TYPE_INCREMENTAL }
public enum GPBoardTimeSpan{ ALL_TIME = 2, WEEK = 1, TODAY = 0 }
public enum GPCollectionType{ GLOBAL, FRIENDS }
public enum GPConnectionState{ STATE_UNCONFIGURED, STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }
public enum GPGameRequestType{ TYPE_GIFT = 1, TYPE_WISH = 2 }
public enum GPLogLevel{ VERBOSE, INFO, WARNING, ERROR }
/// <summary>
/// The numbers have gaps (8 to 13 and 16 to 1999), so casting any other int gives an unnamed value.
/// </summary>
public enum GP_AppStateStatusCodes {
	STATUS_OK = 0,
	STATUS_INTERNAL_ERROR = 1,
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,
	STATUS_NETWORK_ERROR_STALE_DATA = 3,
	STATUS_NETWORK_ERROR_NO_DATA = 4,
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
	STATUS_DEVELOPER_ERROR = 7,
	STATUS_INTERRUPTED = 14,
	STATUS_TIMEOUT = 15,
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}
/// <summary>
/// The first three members repeat AdroidActivityResultCodes, and the rest start at 10001.
/// </summary>
public enum GP_GamesActivityResultCodes {
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
	RESULT_RECONNECT_REQUIRED = 10001,
	RESULT_SIGN_IN_FAILED = 10002,
	RESULT_LICENSE_FAILED = 10003,
	RESULT_APP_MISCONFIGURED = 10004,
	RESULT_LEFT_ROOM = 10005,
	RESULT_NETWORK_FAILURE = 10006,
	RESULT_SEND_REQUEST_FAILED = 10007,
	RESULT_INVALID_ROOM = 10008
}

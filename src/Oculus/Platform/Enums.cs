namespace Oculus.Platform
{
/// <summary>
/// Status of achievement API requests.
/// </summary>
public enum AchievementType
{
    /// <summary>
    /// Represents a unknown achievement type.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// Represents a simple achievement.
    /// </summary>
    [System.ComponentModel.Description("SIMPLE")]
    Simple,
    /// <summary>
    /// Represents a bitfield achievement type.
    /// </summary>
    [System.ComponentModel.Description("BITFIELD")]
    Bitfield,
    /// <summary>
    /// Represents a count achievement type.
    /// </summary>
    [System.ComponentModel.Description("COUNT")]
    Count
}

/// <summary>
/// Status of CloudStorage API requests.
/// </summary>
public enum CloudStorageUpdateStatus
{
    /// <summary>
    /// Represents an unknown CloudStorage result value.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// Represents an okay status.
    /// </summary>
    [System.ComponentModel.Description("OK")]
    Ok,
    /// <summary>
    /// Represents a valid CloudStorage version result value.
    /// </summary>
    [System.ComponentModel.Description("BETTER_VERSION_STORED")]
    BetterVersionStored,
    /// <summary>
    /// Represents a CloudStorage manual merge result value.
    /// </summary>
    [System.ComponentModel.Description("MANUAL_MERGE_REQUIRED")]
    ManualMergeRequired
}

/// <summary>
/// Status of KVP API requests.
/// </summary>
public enum KeyValuePairType
{
    /// <summary>
    /// Represents a string value type.
    /// </summary>
    [System.ComponentModel.Description("STRING")]
    String = 0,
    /// <summary>
    /// Represents a Integer value type.
    /// </summary>
    [System.ComponentModel.Description("INTEGER")]
    Int = 1,
    /// <summary>
    /// Represents a double value type.
    /// </summary>
    [System.ComponentModel.Description("DOUBLE")]
    Double = 2,
    /// <summary>
    /// Represents an unknown of value type.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown = 3,
}

/// <summary>
/// Status of Deeplink configuration information for an app launch.
/// </summary>
public enum LaunchType
{
    /// <summary>
    /// Represents an unknown launch type.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// Represents a Normal launch type.
    /// </summary>
    [System.ComponentModel.Description("NORMAL")]
    Normal,
    /// <summary>
    /// Represents a Invite launch type.
    /// </summary>
    [System.ComponentModel.Description("INVITE")]
    Invite,
    /// <summary>
    /// Represents a Coordinated launch type.
    /// </summary>
    [System.ComponentModel.Description("COORDINATED")]
    Coordinated,
    /// <summary>
    /// Represents a Deeplink launch type
    /// </summary>
    [System.ComponentModel.Description("DEEPLINK")]
    Deeplink
}

/// <summary>
/// Status of Leaderboard API requests.
/// </summary>
public enum LeaderboardFilterType
{
    /// <summary>
    /// Represents a null leaderboard filter type.
    /// </summary>
    [System.ComponentModel.Description("NONE")]
    None,
    /// <summary>
    /// Represents a leaderboard friends filter type.
    /// </summary>
    [System.ComponentModel.Description("FRIENDS")]
    Friends,
    /// <summary>
    /// Represents an unknown leaderboard filter type.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown
}

/// <summary>
/// Status of Leaderboard API requests.
/// </summary>
public enum LeaderboardStartAt
{
    /// <summary>
    /// Represents a leaderboard Top start type.
    /// </summary>
    [System.ComponentModel.Description("TOP")]
    Top = 0,
    /// <summary>
    /// Represents a leaderboard Centered On Viewer start type.
    /// </summary>
    [System.ComponentModel.Description("CENTERED_ON_VIEWER")]
    CenteredOnViewer = 1,
    /// <summary>
    /// Represents an Centered On Viewer Or Top start type.
    /// </summary>
    [System.ComponentModel.Description("CENTERED_ON_VIEWER_OR_TOP")]
    CenteredOnViewerOrTop = 2,
    /// <summary>
    /// Represents an unknown leaderboard start type.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown = 3,
}

/// <summary>
/// Indicates how required a criterion should be for matching.
/// </summary>
public enum MatchmakingCriterionImportance
{
    /// <summary>
    /// This criterion is mandatory for a match to be found.
    /// </summary>
    [System.ComponentModel.Description("REQUIRED")]
    Required,
    /// <summary>
    /// This criterion is a high importance requirement when searching for a
    /// match.
    /// </summary>
    [System.ComponentModel.Description("HIGH")]
    High,
    /// <summary>
    /// This criterion is a medium importance requirement when searching for a
    /// match.
    /// </summary>
    [System.ComponentModel.Description("MEDIUM")]
    Medium,
    /// <summary>
    /// This criterion is a low importance requirement when searching for a
    /// match.
    /// </summary>
    [System.ComponentModel.Description("LOW")]
    Low,
    /// <summary>
    /// Represents an unknown match making criterion importance.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown
}

/// <summary>
/// Indicates how your game uses the stat.
/// </summary>
public enum MatchmakingStatApproach
{
    /// <summary>
    /// Represents an unknown matchmaking stat type.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// The assumption is that a victory in a match will have a higher value to
    /// reflect this victory.
    /// </summary>
    [System.ComponentModel.Description("TRAILING")]
    Trailing,
    /// <summary>
    /// Indicates the value has no clear directional bias for what is best.
    /// </summary>
    [System.ComponentModel.Description("SWINGY")]
    Swingy
}

/// <summary>
/// Connection state of a peer. Unknown is 0 and so is the default of an unset value. Each
/// Description holds the uppercase name matching the member.
/// </summary>
public enum PeerConnectionState
{
    /// <summary>
    /// Represents an unknown peer connection state.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// Represents a peer connection state.
    /// </summary>
    [System.ComponentModel.Description("CONNECTED")]
    Connected,
    /// <summary>
    /// Represents a timeout peer connection state.
    /// </summary>
    [System.ComponentModel.Description("TIMEOUT")]
    Timeout,
    /// <summary>
    /// Represents a closed peer connection state.
    /// </summary>
    [System.ComponentModel.Description("CLOSED")]
    Closed
}

/// <summary>
/// Status of a single permission request operation for a user.
/// </summary>
public enum PermissionGrantStatus
{
    /// <summary>
    /// Represents an unknown permission grant status.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// Represents a granted permission grant status.
    /// </summary>
    [System.ComponentModel.Description("GRANTED")]
    Granted,
    /// <summary>
    /// Represents a denied permission grant status.
    /// </summary>
    [System.ComponentModel.Description("DENIED")]
    Denied,
    /// <summary>
    /// Represents a blocked permission grant status.
    /// </summary>
    [System.ComponentModel.Description("BLOCKED")]
    Blocked,
}

/// <summary>
/// A runtime permission that can be requested of a user.
/// </summary>
public enum PermissionType
{
    /// <summary>
    /// Represents an unknown permission type.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// Represents a microphone permission type.
    /// </summary>
    [System.ComponentModel.Description("MICROPHONE")]
    Microphone,
    /// <summary>
    /// Represents a write external storage permission type.
    /// </summary>
    [System.ComponentModel.Description("WRITE_EXTERNAL_STORAGE")]
    WriteExternalStorage,
}

/// <summary>
/// Status of whether the owner of Room is okay with users joining or leaving the room.
/// </summary>
public enum RoomMembershipLockStatus
{
    /// <summary>
    /// Represents an unknown room membership lock status.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// Represents a locked room membership lock status.
    /// </summary>
    [System.ComponentModel.Description("LOCK")]
    Lock,
    /// <summary>
    /// Represents an unlocked room membership lock status.
    /// </summary>
    [System.ComponentModel.Description("UNLOCK")]
    Unlock
}

/// <summary>
/// The type of room.
/// </summary>
public enum RoomType
{
    /// <summary>
    /// Represents an unknown room type.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// Represents a matchmaking room type.
    /// </summary>
    [System.ComponentModel.Description("MATCHMAKING")]
    Matchmaking,
    /// <summary>
    /// Represents a moderated room type.
    /// </summary>
    [System.ComponentModel.Description("MODERATED")]
    Moderated,
    /// <summary>
    /// Represents a private room type.
    /// </summary>
    [System.ComponentModel.Description("PRIVATE")]
    Private,
    /// <summary>
    /// Represents a solo room type.
    /// </summary>
    [System.ComponentModel.Description("SOLO")]
    Solo
}

/// <summary>
/// Delivery policy for packets sent to a peer.
/// </summary>
public enum SendPolicy
{
    /// <summary>
    /// Represents an unreliable send policy.
    /// </summary>
    [System.ComponentModel.Description("UNRELIABLE")]
    Unreliable = 0,
    /// <summary>
    /// Represents a reliable send policy.
    /// </summary>
    [System.ComponentModel.Description("RELIABLE")]
    Reliable = 1,
    /// <summary>
    /// Represents an unknown send policy.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown = 2,
}

/// <summary>
/// The current status of the system voip system.
/// </summary>
public enum SystemVoipStatus
{
    /// <summary>
    /// Represents an unknown system voip status.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// Represents an unavailable system voip status.
    /// </summary>
    [System.ComponentModel.Description("UNAVAILABLE")]
    Unavailable,
    /// <summary>
    /// Represents a suppressed system voip status.
    /// </summary>
    [System.ComponentModel.Description("SUPPRESSED")]
    Suppressed,
    /// <summary>
    /// Represents an active system voip status.
    /// </summary>
    [System.ComponentModel.Description("ACTIVE")]
    Active
}

/// <summary>
/// Specifies how the users are sorted for presence display
/// </summary>
public enum UserOrdering
{
    /// <summary>
    /// Represents an unknown user odering.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// Represents a none user odering.
    /// </summary>
    [System.ComponentModel.Description("NONE")]
    None,
    /// <summary>
    /// Represents an alphabetical user odering.
    /// </summary>
    [System.ComponentModel.Description("PRESENCE_ALPHABETICAL")]
    PresenceAlphabetical
}

/// <summary>
/// Represents the status of a users presence.
/// </summary>
public enum UserPresenceStatus
{
    /// <summary>
    /// Represents an unknown user presence.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// Represents an online user presence.
    /// </summary>
    [System.ComponentModel.Description("ONLINE")]
    Online,
    /// <summary>
    /// Represents an offline user presence.
    /// </summary>
    [System.ComponentModel.Description("OFFLINE")]
    Offline
}

/// <summary>
/// Indicates the mute state of the current user, or the specified remote user.
/// </summary>
public enum VoipMuteState
{
    /// <summary>
    /// Represents an unknown voip mute state.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// Represents a muted voip mute state.
    /// </summary>
    [System.ComponentModel.Description("MUTED")]
    Muted,
    /// <summary>
    /// Represents an unmuted voip mute state.
    /// </summary>
    [System.ComponentModel.Description("UNMUTED")]
    Unmuted,
}

/// <summary>
/// The Oculus Voice SDK will support subscribing to captured microphone data for local streaming or recording. The
/// raw PCM data will be available to the game at configurable sample rates of 24000 Hz, 44100 Hz and 48000 Hz.
/// </summary>
public enum VoipSampleRate
{
    /// <summary>
    /// Represents an unknown sample rate.
    /// </summary>
    [System.ComponentModel.Description("UNKNOWN")]
    Unknown,
    /// <summary>
    /// Represents a 24kHz sample rate.
    /// </summary>
    [System.ComponentModel.Description("HZ24000")]
    HZ24000,
    /// <summary>
    /// Represents a 44.1kHz sample rate.
    /// </summary>
    [System.ComponentModel.Description("HZ44100")]
    HZ44100,
    /// <summary>
    /// Represents a 48kHz sample rate.
    /// </summary>
    [System.ComponentModel.Description("HZ48000")]
    HZ48000,
}
}

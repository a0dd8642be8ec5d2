/*
 * Holds a line's name, its services and technical breaks, and flags for how hosts record removals,
 * comments and participants.
 */
namespace Peldevio.Agent.Api.Responses;

public record LineDto
{
    public string Name { get; init; }
    /// <summary>
    /// Starts as an empty collection, so it is not null when the payload omits the field.
    /// </summary>
    public TechnicalServiceCollection TechnicalBreaks { get; init; } = new([]);
    public ServicesCollection<CheckpointHostService> Services { get; init; }
    public bool? RequestCheckpointHostEditReason { get; init; }
    public int? TechnicalBreaksCatalogVersion { get; init; }
    public bool IsMultistage { get; init; }
    /// <summary>
    /// Defaults to true when the field is missing, whereas the other flags default to false.
    /// </summary>
    public bool RequestParticipantsNumber { get; init; } = true;
    public bool DisplayRemoveConfirmMenuItem { get; init; }
    public bool RequestCommentsOnRemove { get; init; }
    public bool DisplayServiceSurvey { get; init; }
    public bool CommentIsRequiredWhenServiceTimeHasExpired { get; init; }
}

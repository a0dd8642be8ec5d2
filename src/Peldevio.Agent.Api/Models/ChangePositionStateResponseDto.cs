/*
 * Response to a position state change, pairing the details used to inform the next step with a
 * checkpoint snapshot.
 */
namespace Peldevio.Agent.Api.Responses;

public record ChangePositionStateResponseDto
{
    public InformNextStepDto InformNextStep { get; init; } = default!;
    public CheckpointSnapshotDto CheckpointSnapshot { get; init; } = default!;
}

public record InformNextStepDto
{
    public string CheckpointName { get; init; } = string.Empty;
    public string ServiceName { get; init; } = string.Empty;
    /// <summary>
    /// These three default to null through default!, whereas the two name properties default to an
    /// empty string.
    /// </summary>
    public string ReservationCode { get; init; } = default!;
    public string PhoneNumber { get; init; } = default!;
    public string CustomerFullName { get; init; } = default!;
}

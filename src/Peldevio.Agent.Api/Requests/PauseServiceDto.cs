/*
 * Pause request body, naming the service together with its place, line and checkpoint ids.
 */
namespace Peldevio.Agent.Api.Requests;

public record PauseServiceDto(
		long PlaceId,
		long LineId,
		long CheckpointId,
		long ServiceId
);

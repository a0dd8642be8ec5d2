using System.Threading.Tasks;
using Refit;

namespace Peldevio.Agent.Api;

[Headers("Authorization: Bearer")]
public interface IBackofficeAgentController
{
    [Post("/api/Agent/change-position-state")]
    Task<Responses.ChangePositionStateResponseDto> ChangePositionStateAsync(Requests.ChangePositionStateDto changePositionStateDto);

    [Post("/api/Agent/pause-service")]
    Task PauseServiceAsync(Requests.PauseServiceDto pauseServiceDto);

    [Get("/api/Agent/checkpoint-host/{checkpointId}")]
    Task<Responses.CheckpointHostResponseDto> GetCheckpointHostAsync(long checkpointId);

    [Put("/api/Agent/checkpoint-host")]
    Task UpdateCheckpointHostAsync(Requests.CheckpointHostUpdateRequestDto request);
}

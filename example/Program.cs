// Usage: dotnet run --project example -- <backoffice url> <checkpointId> <positionId>
using Peldevio.Agent.Api;
using Peldevio.Agent.Api.Enums;
using Peldevio.Agent.Api.Errors;
using Peldevio.Agent.Api.Requests;
using Peldevio.Agent.Api.Responses;
using Refit;

// Builds a Refit client for IBackofficeAgentController from args[0] with a fixed token.
// ExceptionFactory turns error answers into AgentApiException, which the catch at the end depends
// on.
var client = RestService.For<IBackofficeAgentController>(
    new HttpClient { BaseAddress = new Uri(args[0]) },
    new RefitSettings
    {
        AuthorizationHeaderValueGetter = (_, _) => ValueTask.FromResult("example-token"),
        ExceptionFactory = AgentApiException.FromResponseAsync
    });
// long.Parse throws FormatException when an argument is not a whole number.
var checkpointId = long.Parse(args[1]);
var positionId = long.Parse(args[2]);

var host = await client.GetCheckpointHostAsync(checkpointId);
Console.WriteLine($"{host.Name} ({host.PlaceName}, {host.LineName}): {host.Status}");

// Sends Start together with every setting copied from the host answer. The cast keeps the enum's
// numeric value, because the view-mode and request-mode enums are different types.
await client.UpdateCheckpointHostAsync(new CheckpointHostUpdateRequestDto
{
    CheckpointId = checkpointId,
    StateAction = CheckpointHostAction.Start,
    HostName = host.HostName,
    WorkScheduleMode = (CheckpointScheduleMode)host.WorkScheduleMode,
    StaffScheduleEnabled = host.StaffScheduleEnabled,
    StartTime = host.StartTime,
    ClosingTime = host.ClosingTime,
    ServiceWithPause = host.ServiceWithPause,
    IsAnyHourOpened = host.IsAnyHourOpened,
    IsWeekend = host.IsWeekend,
    EnabledServiceIds = host.EnabledServiceIds,
    Pauses = host.Pauses.Select(p => new CheckpointHostPause(p.StartTime, p.EndTime, p.ServiceId, p.BreakPositionId)).ToArray()
});
Console.WriteLine("Started");

// Calls, starts and finishes the same position in turn, one request per state.
foreach (var newState in new[] { PositionNewState.CalledToCheckpoint, PositionNewState.ServiceStarted, PositionNewState.ManualFinished })
{
    var response = await client.ChangePositionStateAsync(
        new ChangePositionStateDto(host.PlaceId, host.LineId, checkpointId, positionId, newState));
    var snapshot = response.CheckpointSnapshot;
    // The null-forgiving operator means a snapshot without monitoring throws here. Each group
    // prints as "Kind: id id".
    var groups = string.Join(", ", snapshot.Monitoring!.Groups.Select(g => $"{g.Kind}: {string.Join(" ", g.Positions.Select(p => p.Id))}"));
    Console.WriteLine($"{newState}: {snapshot.RuntimeState}; {groups}; supported: {AgentMonitoringContract.IsSupported(snapshot.Monitoring)}");
}

// Uses the first break service as the pause; an empty BreakServices list throws here.
await client.PauseServiceAsync(new PauseServiceDto(host.PlaceId, host.LineId, checkpointId, host.BreakServices[0].Id));
Console.WriteLine($"Paused: {(await client.GetCheckpointHostAsync(checkpointId)).Status}");

try
{
    // Sends an id the server is not expected to know, to show an error arriving as
    // AgentApiException.
    await client.GetCheckpointHostAsync(-1);
}
catch (AgentApiException exception)
{
    Console.WriteLine($"Unknown checkpoint: {exception.Error.Type}");
}

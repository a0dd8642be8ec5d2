// Stand-in for the Peldevio backoffice's agent API, which can't be had here: not the real server.
// It holds one place, line and checkpoint and a queue of waiting positions in memory, and answers
// the four calls of IBackofficeAgentController from that state. Run it on 127.0.0.1 only.
using System.Text.Json.Serialization;
using Peldevio.Agent.Api;
using Peldevio.Agent.Api.Enums;
using Peldevio.Agent.Api.Errors;
using Peldevio.Agent.Api.Requests;
using Peldevio.Agent.Api.Responses;

const long PlaceId = 1, LineId = 2, CheckpointId = 3;
var place = new PlaceDto { Name = "Central office" };
var line = new LineDto
{
    Name = "Documents",
    Services = new([new(1, "Passport", "PP", "Passport", "Documents", "Documents", 600), new(2, "Visa", "VS", "Visa", "Documents", "Documents", 900)]),
    TechnicalBreaks = new([new TechnicalServiceDto { Id = 7, Name = "Technical break", DurationInMinutes = 15, DurationSeconds = 900 }])
};
const string CheckpointName = "Desk 3";
var queue = new[]
{
    (Id: 11L, ServiceId: 1L, Customer: "Anna Petrova", Phone: "+7 900 000-00-11", Code: "A-011"),
    (Id: 12L, ServiceId: 2L, Customer: "Ivan Sokolov", Phone: "+7 900 000-00-12", Code: "V-012"),
    (Id: 13L, ServiceId: 1L, Customer: "Maria Orlova", Phone: "+7 900 000-00-13", Code: "A-013")
}.ToDictionary(p => p.Id, p => new AgentMonitoringPositionDto
{
    Id = p.Id,
    CustomerFullName = p.Customer,
    PhoneNumber = p.Phone,
    ReservationCode = p.Code,
    ServicesCollection = new([new PositionServiceDto { Id = p.ServiceId, Name = line.Services.Items.First(s => s.Id == p.ServiceId).Name! }]),
    State = AgentMonitoringPositionState.Waiting
});
var runtimeState = CheckpointRuntimeState.Finished;
var isHidden = false;
var settings = new CheckpointHostUpdateRequestDto
{
    CheckpointId = CheckpointId,
    StateAction = CheckpointHostAction.SaveSettings,
    HostName = "Operator",
    WorkScheduleMode = CheckpointScheduleMode.Fixed,
    StaffScheduleEnabled = false,
    StartTime = 9 * 3600_000,
    ClosingTime = 18 * 3600_000,
    ServiceWithPause = true,
    IsAnyHourOpened = false,
    IsWeekend = false,
    EnabledServiceIds = [1, 2],
    Pauses = [new CheckpointHostPause(13 * 3600_000, 14 * 3600_000, 7, null)]
};

var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.Converters.Add(new JsonStringEnumConverter()));
var app = builder.Build();

IResult Unknown(string type, string name, long id) => Results.BadRequest(new AgentApiError
{
    Type = type,
    Message = $"Unknown {name} {id}.",
    AdditionalData = { [name] = id }
});

app.MapPost("/api/v1/agent/changePositionState", (ChangePositionStateDto request) =>
{
    if (request.CheckpointId != CheckpointId)
    {
        return Unknown(AgentApiErrorTypes.UnknownCheckpointId, "checkpointId", request.CheckpointId);
    }
    if (!queue.TryGetValue(request.PositionId, out var position))
    {
        return Unknown(AgentApiErrorTypes.UnknownPositionId, "positionId", request.PositionId);
    }

    switch (request.NewState)
    {
        case PositionNewState.CalledToCheckpoint:
            queue[position.Id] = position = position with { State = AgentMonitoringPositionState.CalledNotVisited };
            break;
        case PositionNewState.ServiceStarted:
            queue[position.Id] = position = position with { State = AgentMonitoringPositionState.InService };
            break;
        default:
            queue.Remove(position.Id);
            break;
    }
    var states = queue.Values.Select(p => p.State).ToHashSet();
    runtimeState = states.Contains(AgentMonitoringPositionState.InService) ? CheckpointRuntimeState.InServicePosition
        : states.Contains(AgentMonitoringPositionState.CalledNotVisited) ? CheckpointRuntimeState.CalledPosition
        : CheckpointRuntimeState.WaitingForCallPosition;

    (AgentMonitoringGroupKind Kind, AgentMonitoringPositionState State)[] groups =
    [
        (AgentMonitoringGroupKind.InService, AgentMonitoringPositionState.InService),
        (AgentMonitoringGroupKind.Called, AgentMonitoringPositionState.CalledNotVisited),
        (AgentMonitoringGroupKind.Waiting, AgentMonitoringPositionState.Waiting)
    ];
    return Results.Ok(new ChangePositionStateResponseDto
    {
        InformNextStep = new InformNextStepDto
        {
            CheckpointName = CheckpointName,
            ServiceName = position.ServicesCollection.Items[0].Name,
            ReservationCode = position.ReservationCode!,
            PhoneNumber = position.PhoneNumber!,
            CustomerFullName = position.CustomerFullName!
        },
        CheckpointSnapshot = new CheckpointSnapshotDto
        {
            Place = place,
            Line = line,
            Name = CheckpointName,
            Language = request.Language,
            RuntimeState = runtimeState,
            Monitoring = new AgentMonitoringDto
            {
                Groups = groups
                    .Select(g => new AgentMonitoringGroupDto { Kind = g.Kind, Positions = queue.Values.Where(p => p.State == g.State).ToArray() })
                    .Where(g => g.Positions.Count > 0)
                    .ToArray()
            },
            CurrentPosition = position
        }
    });
});

app.MapPost("/api/v1/agent/pause", (PauseServiceDto request) =>
{
    if (request.CheckpointId != CheckpointId)
    {
        return Unknown(AgentApiErrorTypes.UnknownCheckpointId, "checkpointId", request.CheckpointId);
    }
    if (line.TechnicalBreaks.Items.All(b => b.Id != request.ServiceId))
    {
        return Unknown(AgentApiErrorTypes.UnknownServiceId, "serviceId", request.ServiceId);
    }

    runtimeState = CheckpointRuntimeState.Pause;
    return Results.Ok();
});

app.MapGet("/api/v1/agent/checkpointHost", (long checkpointId) =>
{
    if (checkpointId != CheckpointId)
    {
        return Unknown(AgentApiErrorTypes.UnknownCheckpointId, "checkpointId", checkpointId);
    }

    var finished = runtimeState == CheckpointRuntimeState.Finished;
    var pauses = settings.Pauses.Select(p => new CheckpointHostPauseView(p.StartTime, p.EndTime, p.ServiceId, p.BreakPositionId, true)).ToArray();
    var mode = settings.StaffScheduleEnabled ? CheckpointScheduleViewMode.StaffSchedule : (CheckpointScheduleViewMode)settings.WorkScheduleMode;
    return Results.Ok(new CheckpointHostResponseDto
    {
        CheckpointId = CheckpointId,
        LineId = LineId,
        PlaceId = PlaceId,
        Name = CheckpointName,
        LineName = line.Name,
        PlaceName = place.Name,
        StateAction = finished ? CheckpointHostAction.Start : CheckpointHostAction.Stop,
        Status = runtimeState.ToString(),
        IsHidden = isHidden,
        HostName = settings.HostName,
        CanChangeHostName = true,
        CanStart = finished,
        CanStop = !finished,
        CanStartHidden = finished,
        IsHiddenCheckpointsLimitExceeded = false,
        CanChangeWorkScheduleMode = true,
        CanEditWorkingHours = true,
        CanEditServices = true,
        WorkScheduleMode = mode,
        WorkScheduleOptions =
        [
            new CheckpointHostScheduleOption(mode, true, new CheckpointHostScheduleSettings(settings.StartTime, settings.ClosingTime,
                settings.IsAnyHourOpened, settings.IsWeekend, settings.ServiceWithPause, settings.EnabledServiceIds, pauses))
        ],
        HasStaffScheduleForToday = settings.StaffScheduleEnabled,
        StaffScheduleEnabled = settings.StaffScheduleEnabled,
        StartTime = settings.StartTime,
        ClosingTime = settings.ClosingTime,
        IsAnyHourOpened = settings.IsAnyHourOpened,
        IsWeekend = settings.IsWeekend,
        ServiceWithPause = settings.ServiceWithPause,
        CurrentTime = DateTimeOffset.UtcNow,
        MinServiceDurationForOpeningServicePoint = 5,
        MaxBreakDuration = 60,
        Services = line.Services.Items.ToArray(),
        BreakServices = line.TechnicalBreaks.Items
            .Select(b => new CheckpointHostService(b.Id, b.Name, null, b.Name, null, null, b.DurationSeconds ?? b.DurationInMinutes * 60))
            .ToArray(),
        EnabledServiceIds = settings.EnabledServiceIds,
        Pauses = pauses,
        RequestCheckpointHostEditReason = false
    });
});

app.MapPut("/api/v1/agent/checkpointHost", (CheckpointHostUpdateRequestDto request) =>
{
    if (request.CheckpointId != CheckpointId)
    {
        return Unknown(AgentApiErrorTypes.UnknownCheckpointId, "checkpointId", request.CheckpointId);
    }

    switch (request.StateAction)
    {
        case CheckpointHostAction.Start or CheckpointHostAction.StartHidden:
            runtimeState = CheckpointRuntimeState.Started;
            isHidden = request.StateAction == CheckpointHostAction.StartHidden;
            break;
        case CheckpointHostAction.Stop:
            runtimeState = CheckpointRuntimeState.Finished;
            break;
        case CheckpointHostAction.SaveSettings:
            settings = request;
            break;
    }
    return Results.Ok();
});

app.Run();

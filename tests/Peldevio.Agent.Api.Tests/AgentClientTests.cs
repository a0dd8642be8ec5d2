/*
 * Runs the Refit client against a fake HttpMessageHandler that records the last request and its
 * JSON body and answers with a fixed status and body. Each test checks both sides: how the request
 * goes out (method, path, header and field names) and how the answer is read back into the DTOs.
 * Client repeats the example's Refit setup. This includes the exception factory, so error answers
 * surface as AgentApiException. SnapshotJson is also used by ContractTests.
 */
using System.Net;
using System.Text;
using System.Text.Json;
using Peldevio.Agent.Api.Enums;
using Peldevio.Agent.Api.Errors;
using Peldevio.Agent.Api.Requests;
using Peldevio.Agent.Api.Responses;
using Refit;
using Xunit;

namespace Peldevio.Agent.Api.Tests;

public class AgentClientTests
{
    /// <summary>
    /// Snapshot with operatingFrom in unix milliseconds, a null operatingTo, two monitoring groups
    /// in InService then Waiting order, and a current position. Enum values here are strings.
    /// </summary>
    internal const string SnapshotJson = """
        {"place":{"name":"Center"},
         "line":{"name":"Main","technicalBreaks":{"items":[{"id":7,"name":"Break","durationInMinutes":15}]},
                 "services":{"items":[{"id":1,"name":"Passport","durationSeconds":600}]}},
         "name":"Desk 1","runtimeState":"InServicePosition","operatingFrom":1767225600000,"operatingTo":null,
         "monitoring":{"groups":[{"kind":"InService","positions":[{"id":11,"state":"InService"}]},
                                 {"kind":"Waiting","positions":[{"id":12,"state":"Waiting"}]}]},
         "currentPosition":{"id":11,"customerFullName":"Ann Lee","servicesCollection":{"items":[{"id":1,"name":"Passport"}]}}}
        """;

    /// <summary>
    /// mediaType defaults to JSON. The gateway case passes text/plain to imitate a proxy error
    /// page.
    /// </summary>
    private sealed class ServerHandler(HttpStatusCode status, string answer, string mediaType = "application/json") : HttpMessageHandler
    {
        /// <summary>
        /// Stays null until SendAsync runs. Each send overwrites it, so it holds only the latest
        /// request.
        /// </summary>
        public HttpRequestMessage Request = null!;
        /// <summary>
        /// Left as a default JsonElement when the request has no content, as for the GET. Tests
        /// read it only after POST or PUT.
        /// </summary>
        public JsonElement Body;

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Request = request;
            if (request.Content is not null)
            {
                // Any non-null content goes through JsonDocument.Parse, so a request body that is
                // not JSON fails the call with JsonException.
                Body = JsonDocument.Parse(await request.Content.ReadAsStringAsync(cancellationToken)).RootElement;
            }
            // Every request gets the same status and body, whatever its path.
            return new HttpResponseMessage(status) { Content = new StringContent(answer, Encoding.UTF8, mediaType) };
        }
    }

    /// <summary>
    /// The handler answers every request, so the test host name is never resolved. The fixed token
    /// is later checked to arrive as "Bearer token-1".
    /// </summary>
    private static IBackofficeAgentController Client(ServerHandler handler) =>
        RestService.For<IBackofficeAgentController>(
            new HttpClient(handler) { BaseAddress = new Uri("http://backoffice.test") },
            new RefitSettings
            {
                AuthorizationHeaderValueGetter = (_, _) => ValueTask.FromResult("token-1"),
                ExceptionFactory = AgentApiException.FromResponseAsync
            });

    [Fact]
    public async Task ChangePositionStateSendsTheStateAndReadsTheSnapshot()
    {
        // Wraps SnapshotJson as checkpointSnapshot next to a partial informNextStep.
        var handler = new ServerHandler(HttpStatusCode.OK,
            """{"informNextStep":{"checkpointName":"Desk 1","customerFullName":"Ann Lee"},"checkpointSnapshot":""" + SnapshotJson + "}");

        var response = await Client(handler).ChangePositionStateAsync(new ChangePositionStateDto(1, 2, 3, 11, PositionNewState.ServiceStarted));

        Assert.Equal(HttpMethod.Post, handler.Request.Method);
        Assert.Equal("/api/v1/agent/changePositionState", handler.Request.RequestUri!.AbsolutePath);
        Assert.Equal("Bearer token-1", handler.Request.Headers.Authorization!.ToString());
        Assert.Equal(3, handler.Body.GetProperty("checkpointId").GetInt64());
        Assert.Equal(11, handler.Body.GetProperty("positionId").GetInt64());
        // The new state goes out as a camelCase string. stateAction in the update test goes out as
        // a number instead.
        Assert.Equal("serviceStarted", handler.Body.GetProperty("newState").GetString());
        var snapshot = response.CheckpointSnapshot;
        // 1767225600000 is read as unix milliseconds.
        Assert.Equal(new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc), snapshot.OperatingFrom);
        // DateTime equality ignores Kind, so this separate check is what proves the value is UTC.
        Assert.Equal(DateTimeKind.Utc, snapshot.OperatingFrom!.Value.Kind);
        Assert.Null(snapshot.OperatingTo);
        Assert.Equal(CheckpointRuntimeState.InServicePosition, snapshot.RuntimeState);
        // Groups keep the order they have in the JSON.
        Assert.Equal([AgentMonitoringGroupKind.InService, AgentMonitoringGroupKind.Waiting], snapshot.Monitoring!.Groups.Select(g => g.Kind));
        Assert.Equal(AgentMonitoringPositionState.InService, snapshot.Monitoring.Groups[0].Positions[0].State);
        Assert.Equal(11, snapshot.CurrentPosition.Id);
        // Assert.Single checks that there is exactly one item and returns it.
        Assert.Equal("Passport", Assert.Single(snapshot.CurrentPosition.ServicesCollection.Items).Name);
        Assert.Equal("Ann Lee", response.InformNextStep.CustomerFullName);
    }

    [Fact]
    public async Task PauseServicePostsTheIds()
    {
        // An empty answer is enough, because the call returns no content.
        var handler = new ServerHandler(HttpStatusCode.OK, "");

        await Client(handler).PauseServiceAsync(new PauseServiceDto(1, 2, 3, 7));

        Assert.Equal(HttpMethod.Post, handler.Request.Method);
        Assert.Equal("/api/v1/agent/pause", handler.Request.RequestUri!.AbsolutePath);
        // Comparing raw text pins both the camelCase names and their order.
        Assert.Equal("""{"placeId":1,"lineId":2,"checkpointId":3,"serviceId":7}""", handler.Body.GetRawText());
    }

    [Fact]
    public async Task GetCheckpointHostReadsNumbersAndUnixTimes()
    {
        // Numeric enums throughout. The times arrive under names ending in _unixtime, and pauses
        // use startHour_unixtime and endHour_unixtime.
        var handler = new ServerHandler(HttpStatusCode.OK, """
            {"checkpointId":3,"lineId":2,"placeId":1,"name":"Desk 1","lineName":"Main","placeName":"Center",
             "stateAction":2,"status":"Finished","isHidden":false,"canChangeHostName":true,"canStart":true,"canStop":false,
             "canStartHidden":true,"isHiddenCheckpointsLimitExceeded":false,"canChangeWorkScheduleMode":true,
             "canEditWorkingHours":true,"canEditServices":true,"workScheduleMode":3,
             "workScheduleOptions":[{"mode":1,"available":true,"settings":{"startTime_unixtime":1000,"closingTime_unixtime":2000,
               "isAnyHourOpened":false,"isWeekend":false,"serviceWithPause":true,"enabledServiceIds":[1],"pauses":[]}}],
             "hasStaffScheduleForToday":true,"staffScheduleEnabled":true,"startTime_unixtime":32400000,"closingTime_unixtime":64800000,
             "isAnyHourOpened":false,"isWeekend":false,"serviceWithPause":true,"currentTime":"2026-01-01T10:00:00+00:00",
             "minServiceDurationForOpeningServicePoint":5,"maxBreakDuration":60,
             "services":[{"id":1,"name":"Passport","durationSeconds":600}],"breakServices":[{"id":7,"name":"Break","durationSeconds":900}],
             "enabledServiceIds":[1],"pauses":[{"startHour_unixtime":43200000,"endHour_unixtime":46800000,"serviceId":7}],
             "requestCheckpointHostEditReason":false}
            """);

        var host = await Client(handler).GetCheckpointHostAsync(3);

        Assert.Equal(HttpMethod.Get, handler.Request.Method);
        // The checkpoint id travels as a query parameter, not in the path.
        Assert.Equal("/api/v1/agent/checkpointHost?checkpointId=3", handler.Request.RequestUri!.PathAndQuery);
        // stateAction 2 is read as StartHidden.
        Assert.Equal(CheckpointHostAction.StartHidden, host.StateAction);
        // workScheduleMode 3 becomes StaffSchedule, while the option's mode 1 becomes
        // CheckpointSchedule.
        Assert.Equal(CheckpointScheduleViewMode.StaffSchedule, host.WorkScheduleMode);
        // These stay raw longs, unlike OperatingFrom. For example, 32400000 ms is 9 hours and is
        // passed through unchanged.
        Assert.Equal((32400000L, 64800000L), (host.StartTime, host.ClosingTime));
        var pause = Assert.Single(host.Pauses);
        // breakPositionId is absent from this pause and is not checked.
        Assert.Equal((43200000L, 46800000L, 7L), (pause.StartTime, pause.EndTime, pause.ServiceId));
        var option = Assert.Single(host.WorkScheduleOptions);
        Assert.Equal(CheckpointScheduleViewMode.CheckpointSchedule, option.Mode);
        Assert.Equal((1000L, 2000L), (option.Settings.StartTime, option.Settings.ClosingTime));
        Assert.Equal(7, Assert.Single(host.BreakServices).Id);
    }

    [Fact]
    public async Task UpdateCheckpointHostWritesNumbersAndUnixTimeNames()
    {
        var handler = new ServerHandler(HttpStatusCode.OK, "");

        await Client(handler).UpdateCheckpointHostAsync(new CheckpointHostUpdateRequestDto
        {
            CheckpointId = 3,
            StateAction = CheckpointHostAction.SaveSettings,
            WorkScheduleMode = CheckpointScheduleMode.Unset,
            StaffScheduleEnabled = false,
            StartTime = 32400000,
            ClosingTime = 64800000,
            ServiceWithPause = true,
            IsAnyHourOpened = false,
            IsWeekend = false,
            EnabledServiceIds = [1],
            Pauses = [new CheckpointHostPause(43200000, 46800000, 7, null)]
        });

        Assert.Equal(HttpMethod.Put, handler.Request.Method);
        Assert.Equal("/api/v1/agent/checkpointHost", handler.Request.RequestUri!.AbsolutePath);
        // SaveSettings is written as the number 3.
        Assert.Equal(3, handler.Body.GetProperty("stateAction").GetInt32());
        // Unset is written as 4.
        Assert.Equal(4, handler.Body.GetProperty("workScheduleMode").GetInt32());
        // Property names gain the _unixtime suffix, while values are written unchanged.
        Assert.Equal(32400000, handler.Body.GetProperty("startTime_unixtime").GetInt64());
        Assert.Equal(64800000, handler.Body.GetProperty("closingTime_unixtime").GetInt64());
        var pause = handler.Body.GetProperty("pauses")[0];
        Assert.Equal(43200000, pause.GetProperty("startHour_unixtime").GetInt64());
        Assert.Equal(46800000, pause.GetProperty("endHour_unixtime").GetInt64());
    }

    [Fact]
    public async Task ErrorAnswersReachTheCallerAsAgentApiException()
    {
        // A 400 with a JSON error body. Its type, message and additionalData should land in
        // Exception.Error.
        var agentError = new ServerHandler(HttpStatusCode.BadRequest,
            """{"type":"jeFile.agent.unknownCheckpointId","message":"No checkpoint 9.","additionalData":{"checkpointId":9}}""");
        var error = (await Assert.ThrowsAsync<AgentApiException>(() => Client(agentError).GetCheckpointHostAsync(9))).Error;
        Assert.Equal(AgentApiErrorTypes.UnknownCheckpointId, error.Type);
        Assert.Equal("No checkpoint 9.", error.Message);
        // The additional value is compared through ToString, so the number 9 reads as "9".
        Assert.Equal("9", error.AdditionalData["checkpointId"]!.ToString());

        // A 502 with a plain-text body cannot be read as an agent error. The type falls back to
        // HttpRequest and the message carries the status code.
        var gateway = new ServerHandler(HttpStatusCode.BadGateway, "Bad gateway", "text/plain");
        var exception = await Assert.ThrowsAsync<AgentApiException>(() => Client(gateway).PauseServiceAsync(new PauseServiceDto(1, 2, 3, 7)));
        Assert.Equal(AgentApiErrorTypes.HttpRequest, exception.Error.Type);
        Assert.Contains("502", exception.Message);
    }
}

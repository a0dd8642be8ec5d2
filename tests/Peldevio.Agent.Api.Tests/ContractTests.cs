/*
 * Checks library rules without HTTP: which monitoring group lists
 * AgentMonitoringContract.IsSupported accepts, how the JSON converters treat strings and null
 * dates, and that deserialized snapshots compare by value. Group builds a group from (id, state)
 * pairs, and IsSupported wraps the groups in an AgentMonitoringDto. The cases run on
 * JsonSerializerOptions.Web, so names are camelCase.
 */
using System.Text.Json;
using Peldevio.Agent.Api.Requests;
using Peldevio.Agent.Api.Responses;
using Xunit;
using Kind = Peldevio.Agent.Api.Enums.AgentMonitoringGroupKind;
using State = Peldevio.Agent.Api.Enums.AgentMonitoringPositionState;

namespace Peldevio.Agent.Api.Tests;

public class ContractTests
{
    private static AgentMonitoringGroupDto Group(Kind kind, params (long Id, State State)[] positions) => new()
    {
        Kind = kind,
        Positions = positions.Select(p => new AgentMonitoringPositionDto { Id = p.Id, State = p.State }).ToArray()
    };

    private static bool IsSupported(params AgentMonitoringGroupDto[] groups) =>
        AgentMonitoringContract.IsSupported(new AgentMonitoringDto { Groups = groups });

    [Fact]
    public void MonitoringContractAcceptsOrderedGroupsOnly()
    {
        // Accepted: InService, Called, Suggested and Waiting in that order. The Called group may
        // mix CalledNotVisited, AbsentAfterCall and OverdueNoRecall, and Suggested holds one
        // position.
        Assert.True(IsSupported(
            Group(Kind.InService, (1, State.InService)),
            Group(Kind.Called, (2, State.CalledNotVisited), (3, State.AbsentAfterCall), (4, State.OverdueNoRecall)),
            Group(Kind.Suggested, (5, State.Waiting)),
            Group(Kind.Waiting, (6, State.Waiting), (7, State.Waiting))));

        // A null group list gives false rather than throwing.
        Assert.False(AgentMonitoringContract.IsSupported(new AgentMonitoringDto { Groups = null! }));
        // Waiting before InService is rejected.
        Assert.False(IsSupported(Group(Kind.Waiting, (1, State.Waiting)), Group(Kind.InService, (2, State.InService))));
        // The same kind twice is rejected.
        Assert.False(IsSupported(Group(Kind.Called, (1, State.CalledNotVisited)), Group(Kind.Called, (2, State.CalledNotVisited))));
        // An empty group is rejected.
        Assert.False(IsSupported(Group(Kind.InService)));
        // Suggested with two positions is rejected.
        Assert.False(IsSupported(Group(Kind.Suggested, (1, State.Waiting), (2, State.Waiting))));
        // The same id in two groups is rejected.
        Assert.False(IsSupported(Group(Kind.InService, (1, State.InService)), Group(Kind.Waiting, (1, State.Waiting))));
        // Id 0 is rejected.
        Assert.False(IsSupported(Group(Kind.Waiting, (0, State.Waiting))));
        // State Called inside a Called group is rejected, unlike the three called states accepted
        // above.
        Assert.False(IsSupported(Group(Kind.Called, (1, State.Called))));
    }

    [Fact]
    public void ConvertersRefuseStringsAndReadNullDates()
    {
        // stateAction must be a number. A string fails even with the web options, and the message
        // begins with the converter's text.
        var stateAction = Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<CheckpointHostUpdateRequestDto>(
            """{"checkpointId":3,"stateAction":"Start"}""", JsonSerializerOptions.Web));
        Assert.StartsWith("Invalid CheckpointHostAction value.", stateAction.Message);
        // operatingFrom accepts unix milliseconds or null, not an ISO date string.
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<CheckpointSnapshotDto>(
            """{"operatingFrom":"2026-01-01T00:00:00Z"}""", JsonSerializerOptions.Web));
        Assert.Null(JsonSerializer.Deserialize<CheckpointSnapshotDto>("""{"operatingFrom":null}""", JsonSerializerOptions.Web)!.OperatingFrom);
    }

    [Fact]
    public void SnapshotsCompareByValue()
    {
        // Two separate deserializations must compare equal, so equality has to reach into nested
        // collections.
        var snapshot = JsonSerializer.Deserialize<CheckpointSnapshotDto>(AgentClientTests.SnapshotJson, JsonSerializerOptions.Web)!;
        Assert.Equal(snapshot, JsonSerializer.Deserialize<CheckpointSnapshotDto>(AgentClientTests.SnapshotJson, JsonSerializerOptions.Web));

        // The replaced text occurs only in the current position's service list, so a change that
        // deep must make the snapshots differ.
        var otherService = JsonSerializer.Deserialize<CheckpointSnapshotDto>(
            AgentClientTests.SnapshotJson.Replace("""{"id":1,"name":"Passport"}]""", """{"id":2,"name":"Visa"}]"""), JsonSerializerOptions.Web);
        Assert.NotEqual(snapshot, otherService);
    }
}

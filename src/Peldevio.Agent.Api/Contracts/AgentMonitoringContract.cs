/*
 * Checks that a monitoring payload has the expected shape and returns false at the first rule it
 * breaks. Groups must come in strict order InService, Called, Suggested, Waiting, with no kind
 * repeated, and none may be empty. Position ids must be non-zero and unique across all groups.
 * Each position's state must fit its group.
 */
using Peldevio.Agent.Api.Enums;

namespace Peldevio.Agent.Api.Responses;

public static class AgentMonitoringContract
{
    public static bool IsSupported(AgentMonitoringDto monitoring)
    {
        if (monitoring.Groups is null)
        {
            return false;
        }

        var positionIds = new HashSet<long>();
        // Starting at -1 lets the first group have order 0. Unknown kinds also map to -1, so they
        // always fail the strict-increase check. Example: Called (1) followed by InService (0)
        // fails because 0 <= 1.
        var lastOrder = -1;

        foreach (var group in monitoring.Groups)
        {
            var order = group?.Kind switch
            {
                AgentMonitoringGroupKind.InService => 0,
                AgentMonitoringGroupKind.Called => 1,
                AgentMonitoringGroupKind.Suggested => 2,
                AgentMonitoringGroupKind.Waiting => 3,
                _ => -1
            };
            // A Suggested group may hold only one position, while the other kinds may hold any
            // non-zero count.
            if (order <= lastOrder || group?.Positions is null || group.Positions.Count == 0 ||
                group.Kind == AgentMonitoringGroupKind.Suggested && group.Positions.Count > 1)
            {
                return false;
            }

            lastOrder = order;
            foreach (var position in group.Positions)
            {
                // positionIds is shared by all groups, so the same id appearing in both Called and
                // Waiting is rejected.
                if (position is null || position.Id == 0 || !positionIds.Add(position.Id))
                {
                    return false;
                }

                // Suggested and Waiting groups both require the Waiting state. Called accepts any
                // of three post-call states.
                var valid = group.Kind switch
                {
                    AgentMonitoringGroupKind.InService => position.State ==
                        AgentMonitoringPositionState.InService,
                    AgentMonitoringGroupKind.Called => position.State is
                        AgentMonitoringPositionState.CalledNotVisited or
                        AgentMonitoringPositionState.AbsentAfterCall or
                        AgentMonitoringPositionState.OverdueNoRecall,
                    AgentMonitoringGroupKind.Suggested or AgentMonitoringGroupKind.Waiting =>
                        position.State == AgentMonitoringPositionState.Waiting,
                    _ => false
                };

                if (!valid)
                {
                    return false;
                }
            }
        }

        return true;
    }
}

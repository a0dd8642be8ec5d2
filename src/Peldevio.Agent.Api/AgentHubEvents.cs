/*
 * Exposes event names as fixed strings, each equal to its own property name.
 */
namespace Peldevio.Agent.Api;

public static class AgentHubEvents
{
    public static string OnCheckpointSnapshotUpdated => "OnCheckpointSnapshotUpdated";
    public static string OnInformNextStepRequired => "OnInformNextStepRequired";
    public static string OnSidExpired => "OnSidExpired";
}

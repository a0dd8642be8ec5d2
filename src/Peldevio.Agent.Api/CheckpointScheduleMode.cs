/*
 * Schedule modes sent as integers, where Unset is 4 and no member takes the value 3.
 */
namespace Peldevio.Agent.Api;

public enum CheckpointScheduleMode
{
		Fixed,
		CheckpointSchedule,
		LineSchedule,
		Unset = 4
}

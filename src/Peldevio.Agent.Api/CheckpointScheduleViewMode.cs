/*
 * Same values as CheckpointScheduleMode, plus StaffSchedule in the unused slot 3.
 */
namespace Peldevio.Agent.Api;

public enum CheckpointScheduleViewMode
{
		Fixed,
		CheckpointSchedule,
		LineSchedule,
		StaffSchedule,
		Unset = 4
}

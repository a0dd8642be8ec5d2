/*
 * Actions sent as integers 0 to 3 in a checkpoint host update's StateAction.
 */
namespace Peldevio.Agent.Api;

public enum CheckpointHostAction
{
		Start,
		Stop,
		StartHidden,
		SaveSettings
}

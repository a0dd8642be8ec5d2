/*
 * Target states for ChangePositionStateDto.NewState, which carry no converter attribute.
 */
namespace Peldevio.Agent.Api.Enums;

public enum PositionNewState
{
		CalledToCheckpoint,
		ServiceStarted,
		ManualFinished,
		Removed
}

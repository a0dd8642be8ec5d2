/*
 * The comment fields default to empty strings rather than null, and Language defaults to "ru" when
 * callers omit it.
 */
using Peldevio.Agent.Api.Enums;

namespace Peldevio.Agent.Api.Requests;

public record ChangePositionStateDto(
		long PlaceId,
		long LineId,
		long CheckpointId,
		long PositionId,
		PositionNewState NewState,
		string RemoveComment = "",
		string SurveyComment = "",
		string Language = "ru"
);

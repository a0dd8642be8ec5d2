/*
 * String codes for AgentApiError.Type, all sharing one dotted prefix and grouped from generic HTTP
 * failures to unknown ids and broken checkpoint or position rules.
 */
namespace Peldevio.Agent.Api.Errors;

/// <summary>
/// Const values are copied into callers when they are compiled, so changing one of these strings
/// takes effect in another assembly only after that assembly is rebuilt.
/// </summary>
public static class AgentApiErrorTypes
{
		public const string BadRequest = "jeFile.agent.badRequest";

		/// <summary>
		/// AgentApiException.FromResponseAsync uses this code, with the numeric and named status,
		/// when a failed response's body does not deserialize to an AgentApiError.
		/// </summary>
		public const string HttpRequest = "jeFile.agent.httpRequestError";

		public const string InternalServerError = "jeFile.agent.internalServerError";

		public const string NoActiveSession = "jeFile.agent.noActiveSession";

		public const string NoPermission = "jeFile.agent.noPermission";

		public const string HiddenServicePointsLimited = "jeFile.agent.hiddenServicePointsLimited";

		public const string PlaceNotExist = "jeFile.agent.placeNotExist";

		public const string LineNotExist = "jeFile.agent.lineNotExist";

		public const string UnknownCheckpointId = "jeFile.agent.unknownCheckpointId";

		public const string UnknownLineId = "jeFile.agent.unknownLineId";

		public const string UnknownPositionId = "jeFile.agent.unknownPositionId";

		public const string UnknownStoreId = "jeFile.agent.unknownStoreId";

		public const string UnknownServiceId = "jeFile.agent.unknownServiceId";

		public const string OnlyOnePositionPerCheckpoint = "jeFile.agent.onlyOnePositionPerCheckpoint";

		public const string AnotherPositionWithSameAdditionalValueIsAlreadyPresented = "jeFile.agent.anotherPositionWithSameAdditionalValueIsAlreadyPresented";

		public const string CallWaitingCustomerToAnotherCheckpointIsNotAllowed = "jeFile.agent.callWaitingCustomerToAnotherCheckpointIsNotAllowed";

		public const string PositionIsCalledToAnotherCheckpoint = "jeFile.agent.positionIsCalledToAnotherCheckpoint";

		public const string CheckpointIsNotActive = "jeFile.agent.checkpointIsNotActive";

		public const string StaffCommentIsRequired = "jeFile.agent.staffCommentIsRequired";

		public const string CheckpointEditReasonRequired = "jeFile.agent.checkpointEditReasonRequired";

		public const string ValidationFailed = "jeFile.agent.validationFailed";
}

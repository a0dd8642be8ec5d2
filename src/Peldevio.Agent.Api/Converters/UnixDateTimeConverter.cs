/*
 * Maps a nullable DateTime to and from JSON milliseconds since the Unix epoch, and maps a missing
 * value to JSON null.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Peldevio.Agent.Api.Converters;

public class UnixDateTimeConverter : JsonConverter<DateTime?>
{
	public override DateTime? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		if (reader.TokenType == JsonTokenType.Number)
		{
			// The result always has Kind Utc, whatever zone the sender meant.
			return DateTimeOffset.FromUnixTimeMilliseconds(reader.GetInt64()).UtcDateTime;
		}

		if (reader.TokenType == JsonTokenType.Null)
		{
			return null;
		}

		throw new JsonException("Invalid token type for DateTime");
	}

	public override void Write(Utf8JsonWriter writer, DateTime? value, JsonSerializerOptions options)
	{
		if (value.HasValue)
		{
			// A Utc value is written as is; a Local or Unspecified one is taken as machine-local
			// time and shifted by the local offset.
			writer.WriteNumberValue(new DateTimeOffset(value.Value).ToUnixTimeMilliseconds());
		}
		else
		{
			writer.WriteNullValue();
		}
	}
}

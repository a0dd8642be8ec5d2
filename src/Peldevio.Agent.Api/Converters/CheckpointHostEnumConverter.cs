/*
 * Reads and writes any enum as its plain integer in JSON, so strings and numbers outside int range
 * fail with a JsonException.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Peldevio.Agent.Api.Converters;

internal sealed class CheckpointHostEnumConverter<TEnum> : JsonConverter<TEnum>
		where TEnum : struct, Enum
{
		public override TEnum Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
				if (reader.TokenType == JsonTokenType.Number && reader.TryGetInt32(out var value))
				{
						// Enum.ToObject does not check membership, so 7 yields an unnamed TEnum
						// value rather than an error.
						return (TEnum)Enum.ToObject(typeof(TEnum), value);
				}

				throw new JsonException("Invalid " + typeof(TEnum).Name + " value.");
		}

		public override void Write(Utf8JsonWriter writer, TEnum value, JsonSerializerOptions options)
		{
				// Convert.ToInt32 takes the underlying value, so StartHidden is written as 2.
				writer.WriteNumberValue(Convert.ToInt32(value));
		}
}

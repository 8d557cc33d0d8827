/*
 * Holds one DateTime in an immutable positional record that compares by value.
 */
using System;
using Business.ExternalApi;
using System.Text.Json.Serialization;

namespace Business.ExternalApi.Time;

public sealed record AldaraTimeApiModel(DateTime DateTime);

/*
 * Immutable sealed record carrying one DateTime, set only through its constructor.
 */
using System;
using Business.ExternalApi;
using System.Text.Json.Serialization;

namespace Business.ExternalApi.Time.WorldTimeApi;

public sealed record TimeApiioApiModel(DateTime DateTime);

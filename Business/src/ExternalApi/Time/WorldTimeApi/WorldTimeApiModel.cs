/*
 * Sealed positional record exposing one init-only DateTime property, with value-based equality and
 * ToString.
 */
using System;
using Business.ExternalApi;
using System.Text.Json.Serialization;

namespace Business.ExternalApi.Time.WorldTimeApi;

public sealed record WorldTimeApiModel(DateTime DateTime);

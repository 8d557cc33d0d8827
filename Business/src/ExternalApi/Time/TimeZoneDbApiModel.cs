/*
 * Wraps a single DateTime in a sealed record, so two instances with equal values are equal.
 */
using System;
using Business.ExternalApi;
using System.Text.Json.Serialization;

namespace Business.ExternalApi.Time;

public sealed record TimeZoneDbApiModel(DateTime DateTime);

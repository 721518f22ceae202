/*
 * Turns tracked entity changes into history records and hands each one to the logs queue. For each
 * entry, GetAutoHistoryEntry stamps the current user's email, Clock.Now and the application name.
 * It maps the entity state to a change kind, joins the primary key values into RowId, and stores a
 * JSON snapshot whose shape depends on the state. Added entities give their current non-key
 * values, modified ones give before/after objects holding just the modified properties, and
 * deleted ones give all original values. Any state other than Added, Modified or Deleted throws.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Portals.ObroLin.Core.Logging;
using Portals.ObroLin.SharedKernel.Authentication;
using Portals.ObroLin.SharedKernel.Helpers;
using Portals.ObroLin.SharedKernel.Timing;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Portals.ObroLin.SharedKernel.Extensions;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.HistoryTracking
{
    partial class AutoHistoryAspect : IAspect<ChangeTracker>
    {
        /// <summary>
        /// Source of the email and application name written on every record.
        /// </summary>
        readonly ICurrentUserIdentity _userIdentity;
        readonly ILogsQueue _logsQueue;

        public AutoHistoryAspect(ICurrentUserIdentity userIdentity, ILogsQueue logsQueue)
        {
            _userIdentity = userIdentity;
            _logsQueue = logsQueue;
        }

        public void Apply(ChangeTracker tracker)
        {
            var autoHistoryEntries = GetAutoHistoryEntries(tracker);


            // Records are enqueued one at a time, in the order GetAutoHistoryEntries returns them.
            foreach (var autoHistoryEntry in autoHistoryEntries)
            {
                _logsQueue.EnqueueAutoHistoryEntry(autoHistoryEntry);
            }
        }

        AutoHistoryEntry GetAutoHistoryEntry(EntityEntry entry)
        {
            var entityAutoHistoryRecord = CreateDefaultAutoHistoryEntry();

            // MapToChangeKind runs before the switch below, so an Unchanged or Detached entry
            // fails here with InvalidOperationException; the NotSupportedException in the default
            // case is never reached.
            entityAutoHistoryRecord.Kind = MapToChangeKind(entry.State);
            entityAutoHistoryRecord.RowId = GetPrimaryKey(entry);
            entityAutoHistoryRecord.EntityName = entry.Metadata.ClrType.Name;

            var entityProperties = entry.Properties;

            switch (entry.State)
            {
                case EntityState.Added:
                    entityAutoHistoryRecord.Changed = GetAddedItem(entityProperties);
                    break;
                case EntityState.Modified:
                    entityAutoHistoryRecord.Changed = GetModification(entry, entityProperties);
                    break;
                case EntityState.Deleted:
                    entityAutoHistoryRecord.Changed = GetDeletedItem(entityProperties);
                    break;
                default:
                    throw new NotSupportedException("AutoHistory only support Added,Deleted and Modified entity.");
            }

            return entityAutoHistoryRecord;
        }
        /// <summary>
        /// Every property, keys included, is written with its original value; a null becomes an
        /// explicit JSON null rather than being left out.
        /// </summary>
        string GetDeletedItem(IEnumerable<PropertyEntry> properties)
        {
            var before = new JObject();
            foreach (var property in properties)
            {
                before[property.Metadata.Name] = property.OriginalValue != null ? JToken.FromObject(property.OriginalValue, JsonHelper.JsonSerializer) : JValue.CreateNull();
            }
            return before.ToString();
        }

        /// <summary>
        /// Produces {"before":{...},"after":{...}}, both keyed by property name and holding only
        /// properties flagged IsModified.
        /// </summary>
        string GetModification(EntityEntry entry, IEnumerable<PropertyEntry> properties)
        {
            var modification = new JObject();
            var before = new JObject();
            var after = new JObject();
            foreach (var property in properties)
            {
                if (property.IsModified)
                {
                    //设置before
                    if (property.OriginalValue != null)
                    {
                        // If the original value equals the current one even though the property is
                        // flagged modified, the tracker has no real prior value, so the stored
                        // value is read from the database instead. Each such property costs a
                        // separate database query.
                        if (!Equals(property.OriginalValue, property.CurrentValue))
                        {
                            before[property.Metadata.Name] = JToken.FromObject(property.OriginalValue, JsonHelper.JsonSerializer);
                        }
                        else
                        {
                            var data = entry.GetDatabaseValues().GetValue<object>(property.Metadata.Name);
                            before[property.Metadata.Name] = data != null ? JToken.FromObject(data, JsonHelper.JsonSerializer) : JValue.CreateNull();
                        }

                    }
                    else
                    {
                        // A null original skips the database lookup and is recorded as null.
                        before[property.Metadata.Name] = JValue.CreateNull();
                    }

                    //设置after
                    after[property.Metadata.Name] = property.CurrentValue != null ? JToken.FromObject(property.CurrentValue, JsonHelper.JsonSerializer) : JValue.CreateNull();
                }
            }

            modification["before"] = before;
            modification["after"] = after;

            return modification.ToString();
        }

        string GetAddedItem(IEnumerable<PropertyEntry> properties)
        {
            var after = new JObject();
            foreach (var property in properties)
            {
                // Key and foreign key columns are left out of the snapshot; the row's key is
                // reported through RowId instead.
                if (property.Metadata.IsKey() || property.Metadata.IsForeignKey())
                {
                    continue;
                }

                after[property.Metadata.Name] = property.CurrentValue != null ? JToken.FromObject(property.CurrentValue, JsonHelper.JsonSerializer) : JValue.CreateNull();
            }

            return after.ToString();
        }

        static string GetPrimaryKey(EntityEntry entry)
        {
            var primaryKey = entry.Metadata.FindPrimaryKey();
            // Each key part is turned into text in key order and handed to Join with a comma
            // separator, so a composite key (7, "EU") is reported as "7,EU".
            var primaryKeyValues = primaryKey.Properties.Select(property => entry.Property(property.Name).CurrentValue.ToString())
                .Where(value => value != null)
                .Join(",");

            return primaryKeyValues;
        }


        /// <summary>
        /// Stamps the caller's email as CreatedBy, the current Clock time as Created and the
        /// application name as ServiceName.
        /// </summary>
        AutoHistoryEntry CreateDefaultAutoHistoryEntry()
        {
            return new AutoHistoryEntry
            {
                CreatedBy = _userIdentity.User.Email,
                Created = Clock.Now,
                ServiceName = _userIdentity.Application.Name
            };
        }

        ChangeKind MapToChangeKind(EntityState state)
        {
            switch (state)
            {
                case EntityState.Deleted:
                    return ChangeKind.Delete;
                case EntityState.Modified:
                    return ChangeKind.Modify;
                case EntityState.Added:
                    return ChangeKind.Create;
                default:
                    throw new InvalidOperationException("AutoHistory supports only the following states {added, modified, deleted}.");
            }
        }


    }
}

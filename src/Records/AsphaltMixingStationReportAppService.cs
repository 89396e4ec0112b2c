/*
 * Builds production reports for asphalt mixing stations from record rows (one per batch, carrying
 * time, device, project, recipe and quantities) and detail rows (per-material quantities linked to
 * a record by RecordId). The detail report joins details to filtered records and sums material
 * quantities per device, project, recipe and material, then adds client names by matching DeviceNo
 * in memory. The hour, day and month reports sum record Qty over consecutive half-open time
 * buckets in the current day, month or year, running one query per bucket. The asphalt content and
 * overproof reports cover only today's records, returning time/value series grouped under a title.
 */
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Microsoft.AspNetCore.Authorization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AsphaltMixingStation.Records
{
    //生产记录
    public class AsphaltMixingStationReportAppService : AsphaltMixingStationAppService, IAsphaltMixingStationReportAppService
    {
        /// <summary>
        /// Clients are reached only through DeviceNo; no foreign key links a record to a client
        /// here.
        /// </summary>
        private readonly IAsphaltMixingStationClientRepository _clientRepository;
        private readonly IAsphaltMixingStationRecordRepository _recordRepository;
        private readonly IAsphaltMixingStationDetailRepository _detailRepository;
        public AsphaltMixingStationReportAppService(
            IAsphaltMixingStationClientRepository clientRepository,
            IAsphaltMixingStationRecordRepository recordRepository,
            IAsphaltMixingStationDetailRepository detailRepository)
        {
            _clientRepository = clientRepository;
            _recordRepository = recordRepository;
            _detailRepository = detailRepository;
        }

        /// <summary>
        /// All filters are optional; a null ClientId, StartTime or EndTime leaves that side of the
        /// query unrestricted.
        /// </summary>
        public virtual async Task<ListResultDto<AsphaltMixingStationDetailReportDto>> GetDetailReportListAsync(AsphaltMixingStationDetailReportRequestDto input)
        {
            var RecordQuery = await _recordRepository.GetQueryableAsync();
            var DetailQuery = await _detailRepository.GetQueryableAsync();

            if (input.ClientId != null)
            {
                // GetAsync fails when the id does not exist instead of returning null, so an
                // unknown ClientId ends the call rather than producing an empty report.
                var client = await _clientRepository.GetAsync(input.ClientId.Value, includeDetails: true);
                RecordQuery = RecordQuery.Where(x => x.DeviceNo == client.DeviceNo);
            }

            if (input.StartTime != null)
            {
                RecordQuery = RecordQuery.Where(x => x.RecordTime >= input.StartTime.Value);
            }

            if (input.EndTime != null)
            {
                // EndTime is exclusive, so back-to-back ranges such as [Mon, Tue) and [Tue, Wed)
                // never count the same record twice.
                RecordQuery = RecordQuery.Where(x => x.RecordTime < input.EndTime.Value);
            }

            // An inner join, so details whose record was filtered out above drop out too, and
            // records without details add nothing.
            var joinedQuery = DetailQuery.Join(RecordQuery, D => D.RecordId, R => R.Id, (D, R) => new { D, R });

            var query = joinedQuery.GroupBy(x => new
            {
                x.R.DeviceNo,
                x.R.ProjectName,
                x.R.Recipe,
                x.D.MaterialTitle
            }, x => x.D)
                .OrderBy(g => g.Key.DeviceNo).ThenBy(g => g.Key.ProjectName).ThenBy(g => g.Key.Recipe).ThenBy(g => g.Key.MaterialTitle)
                .Select(g => new AsphaltMixingStationDetailReportDto
                {
                    ProjectName = g.Key.ProjectName,
                    DeviceNo = g.Key.DeviceNo,
                    Recipe = g.Key.Recipe,
                    MaterialTitle = g.Key.MaterialTitle,
                    QtyHope = (Convert.ToInt32(g.Sum(gg => gg.QtyHope) * 100) / 100.0),
                    Qty = (Convert.ToInt32(g.Sum(gg => gg.Qty) * 100) / 100.0),
                });
            var dtos = await _detailRepository.AsyncExecuter.ToListAsync(query);
            // Loads every client once and matches in memory rather than per row; with several
            // clients sharing a DeviceNo the first one wins, and rows with no match keep
            // ClientName unset.
            var clients = await _clientRepository.GetListAsync();
            dtos = dtos.Select(dto => {
                var client = clients.FirstOrDefault(x => x.DeviceNo == dto.DeviceNo);
                if(client != null)
                {
                    dto.ClientName = client.Name;
                }

                return dto;
            }).ToList();

            return new ListResultDto<AsphaltMixingStationDetailReportDto>(dtos);
        }

        public virtual async Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetHoursReportListAsync()
        {
            var RecordQuery = await _recordRepository.GetQueryableAsync();

            var dtos = new List<AsphaltMixingStationTimeValueDto>();
            // DateTime.Today is local midnight, so buckets run 00:00-01:00 up to 23:00-24:00 of
            // the server's current day, always 24 entries.
            var startTime = DateTime.Today;
            for(int i = 0; i < 24; i++)
            {
                var endTime = startTime.AddHours(1);
                var query = RecordQuery.Where(x => x.RecordTime >= startTime && x.RecordTime < endTime).Select(x => x.Qty);
                var dto = new AsphaltMixingStationTimeValueDto();
                dto.Time = startTime;
                // Each query is executed before startTime is reassigned; the lambda captures
                // startTime and endTime, so deferring execution until after the loop would make
                // every bucket read the last values.
                dto.Value = await _recordRepository.AsyncExecuter.SumAsync(query);
                dtos.Add(dto);
                startTime = endTime;
            }

            return new ListResultDto<AsphaltMixingStationTimeValueDto>(dtos);
        }

        public virtual async Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetDaysReportListAsync()
        {
            var RecordQuery = await _recordRepository.GetQueryableAsync();
            var dtos = new List<AsphaltMixingStationTimeValueDto>();
            var today = DateTime.Today;
            // Starts on the 1st and stops once AddDays rolls into the next month, so a 30-day
            // month yields 30 entries, including days still in the future.
            var startTime = new DateTime(today.Year, today.Month, 1);
            while (startTime.Month == today.Month)
            {
                var endTime = startTime.AddDays(1);
                var query = RecordQuery.Where(x => x.RecordTime >= startTime && x.RecordTime < endTime).Select(x => x.Qty);
                var dto = new AsphaltMixingStationTimeValueDto();
                dto.Time = startTime;
                dto.Value = await _recordRepository.AsyncExecuter.SumAsync(query);
                dtos.Add(dto);
                startTime = endTime;
            }

            return new ListResultDto<AsphaltMixingStationTimeValueDto>(dtos);
        }

        public virtual async Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetMonthsReportListAsync()
        {
            var RecordQuery = await _recordRepository.GetQueryableAsync();
            var dtos = new List<AsphaltMixingStationTimeValueDto>();
            var today = DateTime.Today;
            // Twelve monthly buckets from January 1 of the current year; AddMonths keeps each
            // start on the 1st, so each bucket is one calendar month.
            var startTime = new DateTime(today.Year, 1, 1);
            while(startTime.Year == today.Year)
            {
                var endTime = startTime.AddMonths(1);
                var query = RecordQuery.Where(x => x.RecordTime >= startTime && x.RecordTime < endTime).Select(x => x.Qty);
                var dto = new AsphaltMixingStationTimeValueDto();
                dto.Time = startTime;
                dto.Value = await _recordRepository.AsyncExecuter.SumAsync(query);
                dtos.Add(dto);
                startTime = endTime;
            }

            return new ListResultDto<AsphaltMixingStationTimeValueDto>(dtos);
        }

        public virtual async Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetAsphaltContentReportListAsync()
        {
            var RecordQuery = await _recordRepository.GetQueryableAsync();

            // Limited to today, from midnight up to but not including the next midnight.
            RecordQuery = RecordQuery.Where(x => x.RecordTime >= DateTime.Today && x.RecordTime < DateTime.Today.AddDays(1));
            
            // Records are loaded first and mapped in memory; the points keep whatever order the
            // query returns, since no sort is applied.
            var data = (await _recordRepository.AsyncExecuter.ToListAsync(RecordQuery)).Select(x => {
                return new AsphaltMixingStationTimeValueDto
                {
                    Time = x.RecordTime,
                    Value = x.AsphaltContent
                };
            }).ToList();
            return new ListResultDto<AsphaltMixingStationGroupTimeValueDto>(new List<AsphaltMixingStationGroupTimeValueDto>
            {
                new AsphaltMixingStationGroupTimeValueDto
                {
                    // A single group whose title comes from the localization resource.
                    Title = L["AsphaltMixingStationOverproofReportYSB"],
                    Data = data
                }
            });
        }

        public virtual async Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetOverproofReportListAsync(string type)
        {
            // Any type other than the two handled cases leaves the filter empty, and Contains with
            // an empty string matches every material title, so all materials are reported.
            var MaterialTitleFilter = "";

            switch (type)
            {
                case "GL":
                    MaterialTitleFilter = "骨";
                    break;
                case "KF":
                    MaterialTitleFilter = "粉";
                    break;
                default:
                    break;
            }

            var RecordQuery = await _recordRepository.GetQueryableAsync();
            RecordQuery = RecordQuery.Where(x => x.RecordTime >= DateTime.Today && x.RecordTime < DateTime.Today.AddDays(1));

            var DetailQuery = await _detailRepository.GetQueryableAsync();
            DetailQuery = DetailQuery.Where(x => x.MaterialTitle.Contains(MaterialTitleFilter));

            // Value is the detail quantity as a percentage of the record's EachQty, e.g. Qty 30
            // with EachQty 2000 gives 1.5.
            var query = DetailQuery.Join(RecordQuery, d => d.RecordId, r => r.Id, (d, r) => new MyGroupItem
            {
                Title = d.MaterialTitle,
                Time = r.RecordTime,
                Value = d.Qty / r.EachQty * 100
            });

            // Grouping happens after materializing the joined rows, so each material title becomes
            // one series with points sorted by time, and series are ordered by title.
            var groups = (await _recordRepository.AsyncExecuter.ToListAsync(query)).GroupBy(x => x.Title).Select(g => {
                return new  AsphaltMixingStationGroupTimeValueDto
                {
                    Title = g.Key,
                    Data = g.Select(x => {
                        return new AsphaltMixingStationTimeValueDto
                        {
                            Time = x.Time,
                            Value = x.Value
                        };
                    }).OrderBy(x => x.Time).ToList()
                };
            }).OrderBy(x => x.Title).ToList();

            return new ListResultDto<AsphaltMixingStationGroupTimeValueDto>(groups);
        }

        /// <summary>
        /// Named projection target for the join, so the query yields a concrete type with title,
        /// time and percentage before the in-memory grouping.
        /// </summary>
        public class MyGroupItem
        {
            public string Title { get; set; }

            public DateTime Time { get; set; }

            public double Value { get; set; }
        }
    }
}

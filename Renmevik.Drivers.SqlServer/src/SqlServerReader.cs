/*
 * Runs a configured query against a database in a background loop and keeps a list of name/value
 * points in step with the returned rows, matching each row to a point by its PointName column.
 * Start launches the loop and Stop cancels it, waiting up to ten seconds. Both paths share the
 * cancellation source, the task and the read counters behind the success rate. Every failure goes
 * through one error reporter, which sets Failed and suppresses an identical message repeated
 * within a minute; a successful read clears that memory. Point values can be reached by index or
 * through the shared list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.SqlServer
{
    /// <summary>
    /// The task, token, counters, error memory and Failed flag are NonSerialized, so a deserialized
    /// copy starts with no running loop and zero counts.
    /// </summary>
    [Serializable]
    public class SqlServerReader : IDriver, ITerminal, ICloneable, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// 오류 다시 보고 대기시간. 이 시간 안에 같은 오류는 다시 보고하지 않습니다.
        /// </summary>
        static readonly TimeSpan ErrorReportInterval = TimeSpan.FromMinutes(1);

        //================================================================================================
        // 필드
        #region 필드

        protected Guid _DriverId;

        /// <summary>
        /// Filled by Read, where points are only added or updated; the list is emptied only when
        /// InitializeDataPoints clears it.
        /// </summary>
        List<DataPoint> _DataPoints;

        // 데이터포인트를 읽어오는 동안에 오류가 발생했는지를 나타냅니다. 오류가 발생하면 참을 넣습니다.
        [NonSerialized]
        bool _Failed = false;

        /// <summary>
        /// 데이터포인트를 읽는 태스트
        /// </summary>
        [NonSerialized]
        Task _ReadingTask;

        /// <summary>
        /// 데이터포인트를 읽는 태스트를 취소하는 토큰
        /// </summary>
        [NonSerialized]
        CancellationTokenSource _ReadingCancelToken;

        /// <summary>
        /// 읽기 횟수를 저장하는 변수
        /// </summary>
        [NonSerialized]
        int _ReadCount = 0;

        /// <summary>
        /// 읽기에 성공한 횟수를 저장하는 변수
        /// </summary>
        [NonSerialized]
        int _ReadSuccessCount = 0;

        /// <summary>
        /// 마지막으로 리포트한 오류 시간
        /// </summary>
        [NonSerialized]
        DateTime _LastErrorReportTime;

        /// <summary>
        /// 마지막으로 리포트한 오류 메시지
        /// </summary>
        [NonSerialized]
        string _LastErrorMessage;

        #endregion

        //================================================================================================
        // 인터페이스 멤버
        #region IDriver 인터페이스

        public System.Guid DriverId 
        { 
            get { return _DriverId; } 
        }

        /// <summary>
        /// 드라이버 유형을 나타내는 문자열. "Fins,", "ModbusTcp" 같은 문자열을 넣습니다.
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// 드라이버 인스턴스의 이름
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 이 드라이버를 사용할지를 나타냅니다.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// 통신 컨트롤이 출력/내보내는 데이터포인트의 수입니다.
        /// </summary>
        public int PointCount { get { return _DataPoints.Count; } }

        /// <summary>
        /// 오류가 발생하면 true, 정상이면 false를 나타냅니다.
        /// 읽기가 중지되지 않았는데 이 값이 true인 경우,
        /// 통신이 이상이 있는 것이므로 접속하거나 센서를 확인해 봐야 합니다.
        /// </summary>
        public bool Failed 
        {
            get { return _Failed; }

            // The private setter raises PropertyChanged for Failed on each assignment. That
            // happens on every read pass, not only when the value changes.
            private set { _Failed = value; NotifyPropertyChanged(); }
        }

        /// <summary>
        /// Handlers are not serialized. They run on whichever thread raises them, and DataRead,
        /// ErrorOccurred and PropertyChanged mostly fire from the background read loop.
        /// </summary>
        [field: NonSerialized] 
        public event EventHandler Started; 
        [field: NonSerialized] 
        public event EventHandler Stopped;
        [field: NonSerialized] 
        public event DataReadEventHandler DataRead;
        [field: NonSerialized] 
        public event ErrorOccurredEventHandler ErrorOccurred;
        [field: NonSerialized] 
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        //================================================================================================
        // 프로퍼티
        #region 프로퍼티
        public string DataSource { get; set; }
        public string InitialCatalog { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// The query must return columns named PointName and PointValue; each row creates or
        /// updates one point.
        /// </summary>
        public string ReadQuery { get; set; }
        /// <summary>
        /// Pause in milliseconds between the end of one pass and the start of the next. A value
        /// below -1 makes Task.Delay throw, which ends the loop through its outer catch.
        /// </summary>
        public int ReadInterval { get; set; }

        /// <summary>
        /// 읽기 작업이 수행된 횟수 중 성공한 비율 [%]
        /// </summary>
        public double ReadSuccessRate
        {
            get
            {
                if (_ReadCount == 0) return 0;

                // Example: 3 successful reads out of 4 attempts give 75.
                return ((double)_ReadSuccessCount / _ReadCount) * 100;
            }
        }

        /// <summary>
        /// 이 드라이버가 읽는 모든 데이터포인트 객체들
        /// </summary>
        public List<DataPoint> DataPoints
        {
            // Returns the live list itself, so callers see and can change the same objects that
            // the read loop updates.
            get { return _DataPoints; }
        }
        #endregion

        #region 메소드


        public SqlServerReader()
        {
            // Each new instance gets a fresh identity; Clone overwrites it afterwards to keep the
            // source's id.
            _DriverId = Guid.NewGuid();

            _ReadCount = 0;
            _ReadSuccessCount = 0;

            _Failed = false;

            _DataPoints = new List<DataPoint>();

            //--------------------------------------------------------------
            // 기본값 설정
            //--------------------------------------------------------------
            Title = "SqlServer";
            Name = "SqlServer";
            Enabled = true;
            DataSource = @"127.0.0.1";
            InitialCatalog = "Master";
            UserId = @"sa";
            Password = @"<password>";
            ReadQuery = string.Empty;
            ReadInterval = 5000;
        }

        ~SqlServerReader()
        {
            Dispose();
        }

        /// <summary>
        /// 통신 드라이버의 읽기/내보내기 작업을 시작합니다.
        /// </summary>
        public void Start()
        {
            // StartReading returns without doing anything if a loop is already running, but
            // Started is still raised.
            StartReading();

            if (null != Started) 
                Started(this, new EventArgs());
        }

        /// <summary>
        /// 통신 드라이버의 읽기/내보내기 작업을 중지합니다.
        /// </summary>
        public void Stop()
        {
            // Stopped is raised after StopReading has finished waiting, even when no loop was
            // running.
            StopReading();

            if (null != Stopped) 
                Stopped(this, new EventArgs());
        }

        //================================================================================================
        // ITerminal 인터페이스 구현
        #region ITerminal 인터페이스 구현

        /// <summary>
        /// index 번째 데이터포인트의 값을 반환합니다.
        /// </summary>
        /// <param name="index">반환할 데이터포인트의 인덱스</param>
        /// <returns>인덱스 번째 데이터포인트의 값</returns>
        /// <exception cref="ArgumentOutOfRangeException">index가 범위를 너머가는 경우</exception>
        public double GetPointValue(int index)
        {
            // Bounds are checked against the current count, which can grow while the read loop
            // runs.
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return _DataPoints[index].PointValue;
        }

        /// <summary>
        /// index 번째 데이터포인트의 이름을 반환합니다.
        /// </summary>
        /// <param name="index">반환할 데이터포인트의 인덱스</param>
        /// <returns>인덱스 번째 데이터포인트의 이름</returns>
        /// <exception cref="ArgumentOutOfRangeException">index가 범위를 너머가는 경우</exception>
        public string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return _DataPoints[index].PointName;
        }

        #endregion

        /// <summary>
        /// 통신 드라이버의 값을 복사한 인스턴스를 생성합니다. 인스턴스는 서로 다른 메모리를 가집니다.
        /// </summary>
        /// <returns>복제할 인스턴스</returns>
        object ICloneable.Clone()
        {
            // Forwards to the public Clone, so both routes give the same kind of copy.
            return Clone();
        }

        /// <summary>
        /// 이 통신 드라이버를 정리하고 자원을 반납합니다.
        /// </summary>
        public void Dispose()
        {
            // Dispose only stops the read loop. Repeated calls do nothing more, because
            // StopReading returns at once when the token source is null.
            StopReading();
        }

        public override string ToString()
        {
            return this.Name + " (" + this.DataSource + ")";
        }

        #endregion

        //================================================================================================
        // 드라이버 개별 기능 메소드
        #region 드라이버 개별 기능 메소드

        /// <summary>
        /// 통신 드라이버의 값을 복사한 인스턴스를 생성합니다.
        /// </summary>
        /// <returns>캐스팅 필요한 Object 형식의 복제본</returns>
        public object Clone()
        {
            // The constructor runs first, and the initializer then replaces its id and defaults.
            // Title keeps the constructor value, and the counters, error memory and loop state
            // start fresh.
            var clone = new SqlServerReader()
            {
                _DriverId = this._DriverId,
                Name = this.Name,
                Enabled = this.Enabled,
                DataSource = this.DataSource,
                InitialCatalog = this.InitialCatalog,
                UserId = this.UserId,
                Password = this.Password,
                ReadQuery = this.ReadQuery,
                ReadInterval = this.ReadInterval
            };

            // Each point is copied into a new DataPoint with its name and value, so a value read
            // by one instance does not show in the other.
            this._DataPoints.ForEach(f => { clone._DataPoints.Add(new DataPoint(f.PointName, f.PointValue)); });

            return clone;
        }

        /// <summary>
        /// 통신 드라이버의 값을 복사한 인스턴스를 생성합니다. 드라이버 ID를 재설정합니다.
        /// </summary>
        /// <returns>복제된 인스턴스</returns>
        /// <remarks>ID가 다른 드라이버를 만들어야 하는 경우 이 메소드를 호출합니다.</remarks>
        public object Duplicate()
        {
            var clone = (SqlServerReader)Clone();
            // Replacing the copied id makes the duplicate a distinct driver, and a suffix is
            // appended to its name.
            clone._DriverId = Guid.NewGuid();
            clone.Name += " 복제";

            return clone;
        }

        /// <summary>
        /// 수동 읽기/내보내기 요청입니다. 이 드라이버에서는 아무 작업도 수행하지 않습니다.
        /// </summary>
        public void Read()
        {
        }

        /// <summary>
        /// 드라이버가 출력할 데이터포인트 목록을 미리 생성합니다. 이 메소드를 사용하지 않는 경우
        /// 최초 읽기 때 데이터포인트가 생성됩니다.
        /// </summary>
        /// <remarks>
        /// 최초 데이터포인트를 수집해야 할 필요가 있는 다른 드라이버를 사용하기 위해
        /// 이 드라이버에서 미리 데이터포인트를 생성해야 하는 경우 이 메소드를 호출합니다.
        /// 예를 들어 Artis 드라이버의 경우 이전에 생성된 데이터포인트가 있어야
        /// 어떤 장비에들 제품 코드를 전송할 지를 DX-RP라는 접두사로 식별할 수 있기 때문에
        /// 미리 데이터포인트를 만들어야 합니다.
        /// 이와 같은 경우 이 메소드를 우선 호출합니다.
        /// </remarks>
        public void InitializeDataPoints()
        {
            // Clearing first means the points are rebuilt only from this query's rows, in the
            // order the rows arrive.
            _DataPoints.Clear();

            string connString = GetConnectionString();

            try
            {
                // Runs one synchronous read on the caller's thread with no cancellation. A failure
                // is reported through ReportError and Failed, and then thrown to the caller.
                Read(connString, CancellationToken.None);
            }
            catch (Exception e)
            {
                ReportError(e);
                throw;
            }
        }

        #endregion

        //================================================================================================
        // 드라이버 개별 멤버
        #region 드라이버 개별 멤버

        /// <summary>
        /// 데이터포인트를 읽어오는 태스트를 시작합니다.
        /// </summary>
        void StartReading()
        {
            // 이미 읽고 있는 경우 다시 시작하지 않습니다.
            if (null != _ReadingTask && _ReadingTask.IsCompleted == false) return;

            // A fresh source is created on each start because StopReading disposes the previous
            // one.
            _ReadingCancelToken = new CancellationTokenSource();

            try
            {
                var token = _ReadingCancelToken.Token;
                // The Func<Task> overload unwraps the async loop, so the stored task completes
                // when Reading ends rather than at its first await.
                _ReadingTask = Task.Run(() => { return Reading(token); }, token);
            }
            catch (Exception e)
            {
                ReportError(e);
            }
        }

        /// <summary>
        /// 데이터포인트를 읽어오는 태스트를 중지합니다.
        /// </summary>
        void StopReading()
        {
            // With no token source there is nothing to stop, so a second Stop or Dispose does
            // nothing.
            if (null != _ReadingCancelToken)
            {
                // These locals let the finally block dispose exactly the source and task that were
                // current when the stop began.
                var cancelToken = _ReadingCancelToken;
                var readingTask = _ReadingTask;

                try
                {
                    cancelToken.Cancel();
                    // Cleared before waiting. A read still in flight can set it again before the
                    // loop notices the cancellation.
                    Failed = false;

                    // 읽기 중지는 대기 시간 제한을 10초로 설정
                    // 만약 시간이 넘어가면 실패를 보고합니다.
                    if (null != readingTask)
                    {
                        // Blocks the caller for up to ten seconds. The loop normally ends sooner,
                        // because the cancelled delay throws inside Reading and is caught there.
                        if (readingTask.Wait(TimeSpan.FromSeconds(10)) == false)
                        {
                            if (null != ErrorOccurred)
                                ErrorOccurred(this, new ErrorOccurredEventArgs("SQL Server 읽기 종료 대기 시간이 초과되었습니다.", 0));
                        }
                    }
                }
                catch (AggregateException e)
                {
                    // A task cancelled before it began surfaces here as an AggregateException
                    // holding a cancellation, which is treated as a normal stop. Other inner
                    // errors are reported, and all of them are marked handled so nothing is
                    // rethrown.
                    e.Handle(inner =>
                    {
                        if (inner is OperationCanceledException)
                        {
                            // 이 프로젝트에서는 정상 처리로 간주
                            return true; 
                        }

                        ReportError(inner);
                        return true;
                    });
                }
                catch (OperationCanceledException)
                {
                    // 이 프로젝트에서는 정상 처리로 간주
                    Failed = false;
                }
                catch (Exception e)
                {
                    ReportError(e);
                }
                finally
                {
                    // A task still running after the timeout is left undisposed, since disposing
                    // an unfinished task throws.
                    if (null != readingTask)
                    {
                        if (readingTask.IsCompleted)
                        {
                            readingTask.Dispose();
                        }
                    }

                    cancelToken.Dispose();

                    _ReadingTask = null;
                    _ReadingCancelToken = null;
                    // Counters return to zero, so ReadSuccessRate reads 0 until the next start
                    // makes an attempt.
                    _ReadCount = 0;
                    _ReadSuccessCount = 0;
                }
            }
        }

        /// <summary>
        /// 데이터포인트를 읽는 작업을 수행합니다.
        /// </summary>
        /// <param name="connectionString">SQL Server에 연결하기 위한 연결 문자열</param>
        /// <param name="token">읽기 취소 토큰</param>
        void Read(string connectionString, CancellationToken token)
        {
            try
            {
                // A new connection is opened for every pass. The using blocks release the reader,
                // command and connection even when an error escapes.
                using (var con = new SqlConnection(connectionString))
                {
                    con.Open();

                    using (var cmd = new SqlCommand(ReadQuery, con))
                    {
                        // The query gets five seconds before the command times out and throws,
                        // which counts as a failed read.
                        cmd.CommandTimeout = 5;

                        using (var reader = cmd.ExecuteReader())
                        {
                            // Cancellation is checked between rows, so a stop ends the row loop
                            // early. Rows already read keep their new values, and the pass still
                            // counts as a success.
                            while (false == token.IsCancellationRequested && reader.Read())
                            {
                                if (reader["PointName"] == DBNull.Value || reader["PointValue"] == DBNull.Value) { continue; }

                                string pointName = reader["PointName"].ToString();
                                // A value that cannot be converted, such as non-numeric text,
                                // throws here and fails the whole pass after the earlier rows were
                                // already applied.
                                double pointValue = Convert.ToDouble(reader["PointValue"]);

                                // Names are matched exactly and case-sensitively. If the query
                                // returns the same name twice, the first row adds the point and
                                // the second overwrites its value.
                                var dataPoint = _DataPoints.Where(w => w.PointName == pointName).SingleOrDefault();

                                if (dataPoint != null)
                                {
                                    dataPoint.PointValue = pointValue;
                                }
                                else
                                {
                                    _DataPoints.Add(new DataPoint(pointName, pointValue));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Marks the failure and rethrows the same exception, leaving the caller to report
                // it.
                Failed = true;
                throw;
            }
        }

        /// <summary>
        /// 데이터포인트를 읽습니다.
        /// </summary>
        /// <param name="token">읽기 취소 토큰</param>
        async Task Reading(CancellationToken token)
        {
            // Built once per start, so changes to the connection properties while running take
            // effect only after a stop and a new start.
            string connString = GetConnectionString();

            try
            {
                while (false == token.IsCancellationRequested)
                {
                    // Counted before the attempt, so every pass, failed or not, is in the
                    // denominator of ReadSuccessRate.
                    ++_ReadCount;

                    try
                    {
                        Read(connString, token);

                        ++_ReadSuccessCount;
                        Failed = false;
                        // Clearing the error memory means an error that returns after a success is
                        // reported at once instead of waiting out the minute.
                        ResetErrorReport();

                        // The message carries the total number of points held, not the number of
                        // rows in this pass.
                        if (DataRead != null)
                            DataRead(this, new DataReadEventArgs(string.Format("{0}건의 데이터를 읽었습니다.", _DataPoints.Count)));
                    }
                    catch (Exception e)
                    {
                        // A failed pass is reported, and the loop carries on to the next interval
                        // rather than stopping.
                        ReportError(e);
                    }
                    finally
                    {
                        // Raised after every pass, success or failure, because both change the
                        // rate.
                        NotifyPropertyChanged("ReadSuccessRate");
                    }

                    // Stopping cancels this delay, which throws OperationCanceledException and
                    // leaves the loop through the outer catch.
                    await Task.Delay(ReadInterval, token);
                }
            }
            catch (OperationCanceledException)
            {
                // 취소에 의한 중지는 정상 동장으로 보고 아무 작업도 수행하지 않습니다.
                Failed = false;
            }
            catch (Exception e)
            {
                // Any other error that escapes the loop, such as an out-of-range ReadInterval,
                // ends reading until the next start.
                ReportError(e);
            }
        }

        string GetConnectionString()
        {
            var builder = new SqlConnectionStringBuilder();

            builder.DataSource = this.DataSource;
            builder.InitialCatalog = this.InitialCatalog;
            builder.UserID = this.UserId;
            builder.Password = this.Password;
            // Connecting gets five seconds before it fails. Together with the command timeout,
            // this keeps an unresponsive server from stalling a pass for long.
            builder.ConnectTimeout = 5;

            return builder.ToString();
        }

        void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        void ReportError(Exception ex)
        {
            // Only the message text is passed on, so the throttle compares text: two different
            // exceptions with the same message count as one error.
            ReportError(ex.Message);
        }

        /// <summary>
        /// 오류 메시지를 보고합니다. 이전 오류를 일정 시간 안에 보고한 경우 같은 메시지를 다시 보고하지 않습니다.
        /// </summary>
        void ReportError(string message)
        {
            // Failed is set even when the message is suppressed, so the status stays accurate
            // while reports are throttled.
            Failed = true;

            var time = DateTime.Now;

            // Example: an identical message 30 seconds after the last report is skipped, but the
            // same text 70 seconds after is reported and restarts the minute. A different message
            // is always reported.
            if (_LastErrorMessage == message && (time - _LastErrorReportTime) < ErrorReportInterval)
            {
                return;
            }

            _LastErrorMessage = message;
            _LastErrorReportTime = time;

            if (null != ErrorOccurred)
                ErrorOccurred(this, new ErrorOccurredEventArgs(message, 0));
        }

        /// <summary>
        /// 마지막으로 보고한 오류 기록 변수를 초기화합니다.
        /// </summary>
        void ResetErrorReport()
        {
            _LastErrorMessage = null;
            // With MinValue the elapsed time is always far above the interval, so the next error
            // is never held back by time.
            _LastErrorReportTime = DateTime.MinValue;
        }

        #endregion
    }
}

/*
 * Abstract base for a driver that repeatedly requests one REST URI and hands each response body to
 * a subclass parser. Start runs the Polling loop on a background task. Each pass sends a
 * synchronous HttpWebRequest, reads the whole body and calls ConvertData; it then counts a
 * response, clears Failed and raises DataRead with the raw text. Stop and Dispose cancel the loop,
 * abort any request in flight kept in _CurrentRequest and wait up to three seconds. Subclasses
 * supply Clone, ConvertData and the per-point accessors.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Renmevik.Drivers
{
    /// <summary>
    /// REST API 연동을 위한 드라이버 클래스 입니다.
    /// </summary>
    [Serializable]
    public abstract class RestApiDriver : IDriver, ICloneable, IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        #region ============== 멤버 변수 ==============
        /// <summary>
        /// 각 드라이버 객체의 고유 아이디 입니다.
        /// </summary>
        protected Guid _DriverId;
        /// <summary>
        /// The protected backing field lets a subclass Clone copy the id, and Duplicate then
        /// replaces it with a new one.
        /// </summary>
        public Guid DriverId
        {
            get { return _DriverId; }
        }

        /// <summary>
        /// 각 드라이버 객체의 명칭 입니다.
        /// </summary>
        public string Title
        {
            // A get-only auto property can be assigned only in a constructor, so the title is
            // fixed by what the subclass passes in.
            get;
        }

        /// <summary>
        /// 각 드라이버 객체의 이름 입니다.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 드라이버 객체의 활성화 상태 입니다.
        /// </summary>
        public bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// 드라이버 수집 데이터의 총개수 입니다.
        /// </summary>
        protected int _PointCount;
        /// <summary>
        /// Set only through the protected constructor or by a subclass writing _PointCount.
        /// </summary>
        public int PointCount
        {
            get { return _PointCount; }
        }

        /// <summary>
        /// 드라이버의 실패 여부 입니다.
        /// </summary>
        [NonSerialized]
        private bool _Failed;
        /// <summary>
        /// Any failed request or parse sets it true and the next success sets it false, so it
        /// reflects only the latest pass; the setter raises PropertyChanged every time.
        /// </summary>
        public bool Failed
        {
            get { return _Failed; }
            private set
            {
                _Failed = value;
                NotifyPropertyChanged("Failed");
            }
        }

        /// <summary>
        /// 통신 시작 이벤트 핸들러 입니다.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler Started;

        /// <summary>
        /// 통신 종료 이벤트 핸들러 입니다.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler Stopped;

        /// <summary>
        /// 자료 갱신 이벤트 핸들러 입니다.
        /// </summary>
        [field: NonSerialized]
        public event DataReadEventHandler DataRead;

        /// <summary>
        /// 오류 발생 이벤트 핸들러 입니다.
        /// </summary>
        [field: NonSerialized]
        public event ErrorOccurredEventHandler ErrorOccurred;

        /// <summary>
        /// 속성값 변경 이벤트를 전달할 핸들러 입니다.
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// REST Api 서버 교신 Uri 입니다.
        /// </summary>
        public string RequestUri
        {
            get;
            set;
        }

        /// <summary>
        /// 요청 전송 방법 입니다.
        /// </summary>
        protected string _RequestMethod;
        public string RequestMethod
        {
            get { return _RequestMethod; }
        }

        /// <summary>
        /// 데이터 형식 입니다.
        /// </summary>
        protected string _ContentType;
        public string ContentType
        {
            get { return _ContentType; }
        }

        /// <summary>
        /// 데이터 송수신 간격입니다.
        /// </summary>
        public int RequestInterval
        {
            get;
            set;
        }

        /// <summary>
        /// 통신 폴링 작업입니다.
        /// </summary>
        [NonSerialized]
        private Task _PollingTask;

        /// <summary>
        /// 통신 폴링 취소 핸들입니다.
        /// </summary>
        [NonSerialized]
        private CancellationTokenSource _PollingCancelToken;

        /// <summary>
        /// 현재 진행 중인 HTTP 요청입니다.
        /// </summary>
        [NonSerialized]
        private HttpWebRequest _CurrentRequest;

        /// <summary>
        /// 다이얼로그 통신상태 표시에 사용할 요청 건수 입니다.
        /// </summary>
        [NonSerialized]
        private int _RequestCount;

        /// <summary>
        /// 다이얼로그 통신상태 표시에 사용할 응답 건수 입니다.
        /// </summary>
        [NonSerialized]
        private int _ResponseCount;

        /// <summary>
        /// 통신 성공률 입니다.
        /// </summary>
        public double SuccessRate
        {
            // 4 responses over 5 requests gives 80.0, and the 0/0 division before the first
            // request gives NaN.
            get { return ((double)_ResponseCount / (double)_RequestCount) * 100; }
        }
        #endregion

        #region ============== 생성자 ==============
        /// <summary>
        /// REST API 드라이버 객체 생성자 입니다.
        /// </summary>
        public RestApiDriver()
        {
            _DriverId = Guid.NewGuid();
            _RequestCount = 0;
            _ResponseCount = 0;
            _Failed = false;
            // GET with a JSON content type is the default. RequestMethod and ContentType have no
            // public setter, so only subclasses change them, through the protected fields.
            _RequestMethod = "GET";
            _ContentType = "application/json";

            Enabled = true;
            RequestUri = "http://127.0.0.1";
            RequestInterval = 1000;
        }

        /// <summary>
        /// 명칭과 데이터 개수를 지정하는 REST API 드라이버 객체 생성자 입니다.
        /// </summary>
        protected RestApiDriver(string title, int pointCount) : this()
        {
            // Name starts out equal to the title and can be renamed later, while Title stays
            // fixed.
            Title = title;
            Name = title;
            _PointCount = pointCount;
        }
        #endregion

        #region ============== 인터페이스 구현 ==============
        /// <summary>
        /// 드라이버 객체의 소멸자 입니다.
        /// </summary>
        ~RestApiDriver()
        {
            // Goes through Dispose, which is the same StopPolling path as Stop but without raising
            // Stopped.
            Dispose();
        }

        /// <summary>
        /// 드라이버의 통신을 시작합니다.
        /// </summary>
        public void Start()
        {
            /// <summary>
            /// Rest Api 통신의 폴링 작업을 시작합니다.
            /// </summary>
            StartPolling();

            //Start 이벤트를 호출합니다.
            if (Started != null)
            {
                // Raised after StartPolling returns, even when a loop was already running and
                // nothing new started.
                Started(this, new EventArgs());
            }
        }

        /// <summary>
        /// 드라이버의 통신을 종료합니다.
        /// </summary>
        public void Stop()
        {
            /// <summary>
            /// Rest Api 통신의 폴링 작업을 종료합니다.
            /// </summary>
            StopPolling();

            //Stop 이벤트를 호출합니다.
            if (Stopped != null)
            {
                Stopped(this, new EventArgs());
            }
        }

        /// <summary>
        /// 리소스 해제를 위한 Dispose() 메소드의 상세 구현입니다.
        /// </summary>
        public void Dispose()
        {
            StopPolling();
        }

        /// <summary>
        /// 각 드라이버 객체를 리스트뷰에 표시할 자료 형식을 문자열로 변환합니다.
        /// </summary>
        public override string ToString()
        {
            return Name + " (" + RequestUri + ")";
        }

        /// <summary>
        /// 각 드라이버 객체의 복제를 수행하여 새로운 인스턴스를 반환한다.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// 각 드라이버 객체의 복제를 수행하여 새로운 인스턴스를 반환한다.
        /// </summary>
        public abstract object Clone();

        /// <summary>
        /// 주어진 드라이버 객체를 복제한다.
        /// </summary>
        public object Duplicate()
        {
            // Relies on the subclass Clone for the copy, then gives it a fresh id and a suffixed
            // name so the two can be told apart.
            RestApiDriver driver = (RestApiDriver)this.Clone();

            //기본 생성자에서 생성한 객체 아이디를 재생성한다.
            driver._DriverId = Guid.NewGuid();

            //이름을 변경한다.
            driver.Name = Name + " 복제";

            return driver;
        }

        /// <summary>
        /// Rest Api 통신의 폴링 작업을 시작합니다.
        /// </summary>
        private void StartPolling()
        {
            // While a loop is running, Start does nothing and the current token and counters stay
            // in place.
            if (_PollingTask != null && _PollingTask.IsCompleted == false)
            {
                return;
            }

            _PollingCancelToken = new CancellationTokenSource();

            try
            {
                var token = _PollingCancelToken.Token;
                // Task.Run unwraps the async Polling, so StopPolling waits on the real loop,
                // including its cancelled delay.
                _PollingTask = Task.Run(() => Polling(token), token);
            }
            catch (Exception e)
            {
                Failed = true;
                if (ErrorOccurred != null)
                {
                    ErrorOccurred(this, new ErrorOccurredEventArgs(e.Message, 0));
                }
            }
        }

        /// <summary>
        /// Rest Api 통신의 폴링 작업을 종료합니다.
        /// </summary>
        private void StopPolling()
        {
            if (_PollingCancelToken != null)
            {
                var cancelToken = _PollingCancelToken;
                var task = _PollingTask;
                try
                {
                    cancelToken.Cancel();
                    // Aborting makes a blocked GetResponse or body read throw, so the loop reaches
                    // its cancelled delay instead of running out the request timeout.
                    AbortCurrentRequest();
                    _PollingCancelToken = null;
                    Failed = false;
                    if (task != null)
                    {
                        // Waits at most 3000 ms. A loop still running after that is reported and
                        // left alone.
                        if (task.Wait(GetStopWaitTimeout()) == false)
                        {
                            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs("통신 종료 대기 시간이 초과되었습니다.", 0));
                        }
                    }
                }
                catch (AggregateException ae)
                {
                    // Cancellation counts as a normal stop and leaves Failed as it was cleared
                    // above. Any other inner exception marks the driver failed and is reported.
                    ae.Handle(inner =>
                    {
                        if (inner is OperationCanceledException)
                        {
                            return true;
                        }

                        Failed = true;
                        ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(inner.Message, 0));
                        return true;
                    });
                }
                catch (OperationCanceledException)
                {
                    Failed = false;
                }
                catch (Exception e)
                {
                    Failed = true;
                    ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(e.Message, 0));
                }
                finally
                {
                    // Only a completed task may be disposed, so a task still running after the
                    // timeout is skipped.
                    if (task != null && task.IsCompleted)
                    {
                        task.Dispose();
                    }
                    cancelToken.Dispose();
                    _PollingTask = null;
                    _RequestCount = 0;
                    _ResponseCount = 0;
                }
            }
        }

        /// <summary>
        /// REST API Request.
        /// </summary>
        /// <param name="token">폴링 작업 취소 핸들입니다.</param>
        private async Task Polling(CancellationToken token)
        {
            // Each pass builds a new request from the current property values, so changes to
            // RequestUri or RequestInterval take effect on the next pass.
            while (token.IsCancellationRequested == false)
            {
                try
                {
                    ///요청 건수를 증가합니다.
                    _RequestCount++;

                    // The request is counted before it is created. A malformed RequestUri makes
                    // WebRequest.Create throw, and a non-HTTP scheme fails the cast; both still
                    // lower SuccessRate.
                    var request = (HttpWebRequest)WebRequest.Create(RequestUri);
                    request.Method = RequestMethod;
                    request.ContentType = ContentType;
                    request.AllowAutoRedirect = true;
                    // Both the wait for the response and each read of the body are bounded by
                    // GetRequestTimeout.
                    request.Timeout = GetRequestTimeout();
                    request.ReadWriteTimeout = GetRequestTimeout();
                    // Stored so StopPolling can abort it; the finally block clears it again after
                    // every pass.
                    _CurrentRequest = request;
                    // GetResponse is synchronous and throws WebException for HTTP error statuses
                    // as well as network failures, so both land in the catch below.
                    string data;
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        data = reader.ReadToEnd();
                        // Closing the reader also closes the response stream.
                        reader.Close();
                    }
                    // Parsing runs before the response is counted, so a body that ConvertData
                    // rejects by throwing counts as a failed request and sets Failed.
                    ConvertData(data);

                    ///응답 건수를 증가합니다.
                    _ResponseCount++;
                    Failed = false;

                    // Listeners get the raw body text, raised on the polling thread after the
                    // subclass has converted it.
                    DataRead?.Invoke(this, new DataReadEventArgs(data));
                }
                catch (Exception ex)
                {
                    // Any failure, network or parse, sets Failed for this pass and is reported
                    // with error code 0; the loop keeps going.
                    if (token.IsCancellationRequested)
                    {
                        break;
                    }
                    Failed = true;

                    ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(ex.Message, 0));
                }
                finally
                {
                    _CurrentRequest = null;
                    //통신 성공률을 갱신합니다.
                    NotifyPropertyChanged("SuccessRate");
                }

                // The interval is a pause after each pass, not a fixed period, so a slow response
                // stretches the cycle. Cancellation here throws out of Polling and ends the task
                // as cancelled.
                await Task.Delay(RequestInterval, token);
            }
        }

        /// <summary>
        /// 요청 제한시간을 계산합니다.
        /// </summary>
        private int GetRequestTimeout()
        {
            // Never less than five seconds: the default interval of 1000 gives 5000 ms, and an
            // interval of 8000 gives 8000 ms.
            return Math.Max(5000, RequestInterval);
        }

        /// <summary>
        /// 폴링 작업 종료 대기 제한시간을 계산합니다.
        /// </summary>
        private int GetStopWaitTimeout()
        {
            return 3000;
        }

        /// <summary>
        /// 진행 중인 요청을 중단합니다.
        /// </summary>
        private void AbortCurrentRequest()
        {
            try
            {
                // Errors from Abort are ignored, so StopPolling always goes on to its wait.
                _CurrentRequest?.Abort();
            }
            catch
            {
            }
        }
        #endregion

        #region ============== 보조 메소드 ==============
        /// <summary>
        /// These are the subclass hooks. GetPointValue and GetPointName serve IDriver's per-point
        /// access, and Polling calls ConvertData with each response body; an exception thrown from
        /// it marks the pass failed.
        /// </summary>
        public abstract double GetPointValue(int index);
        public abstract string GetPointName(int index);
        protected abstract void ConvertData(string data);
        /// <summary>
        /// PropertyChanged 이벤트를 발생 시킵니다.
        /// </summary>
        /// <param name="propertyName">변경된 속성명</param>
        protected void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                // Handlers run on the calling thread, which for Failed and SuccessRate is usually
                // the polling task.
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}

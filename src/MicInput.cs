/*
 * Listens to the first microphone through a muted, looping one-second clip. When loudness beats
 * volThreshold, it sends a super shoot command, at most once every half second. With no microphone
 * the measured volume stays zero.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]

public class MicInput : MonoBehaviour {

    private bool    micConnected = false;

    private int     minFreq;	//Hzでの計測できる最低周波数
    private int     maxFreq;	//Hzでの計測できる最高周波数
    public  const int SAMPLE_CNT = 128;   // サンプリング数

    //ゲームオブジェクトから取得したコンポーネントを設定する変数
    private AudioSource     goAudioSource;

    public float[] data = new float[SAMPLE_CNT];
    private float   micTim = 0;

    public  float   volThreshold;

	// Use this for initialization
	void Start () {

        Debug.Log("Microphone-------------------");
        if (Microphone.devices.Length <= 0) {
            //マイクが接続されていない場合
            Debug.Log("Microphone not connected!");
        } else {
            //マイクが接続されている場合
            Debug.Log("Microphone " + Microphone.devices.Length);
            micConnected = true;
   
            //マイクの最低周波数と最高周波数を獲得
            Microphone.GetDeviceCaps(Microphone.devices[0], out minFreq, out maxFreq);
            // Zero for both caps means the device supports any rate, so 44100 Hz is used as the
            // recording rate.
            if (minFreq == 0 && maxFreq == 0) {
                maxFreq = 44100;
            }
              
            // マイク入力は再生されない。なので、代わりにループで再生されオーディオソースにミュートでアタッチされる。
            //オーディオソースを獲得
            goAudioSource = GetComponent<AudioSource>();
              
            // マイク入力を開始し、それをオーディオソースにアタッチする
            goAudioSource.clip = Microphone.Start(Microphone.devices[0], true, 1, maxFreq);
              
            //ループ
            goAudioSource.loop = true;
              
            //ミュート
            //ソースからのオーディオは2回プレイされるので、ミュートして重複しないようにする
            goAudioSource.mute = true;
              
            //clipが再生する前にマイクがスタートしている事を確認
            while(Microphone.GetPosition(Microphone.devices[0]) <= 0);
              
            //ソースからのオーディオをスタートする
            goAudioSource.Play();
        }
	}
	
	// Update is called once per frame
	void Update () {
        // micTim counts seconds since the last shot. It is reset to zero only when a command is
        // sent, which gives the half-second cooldown.
        micTim += Time.deltaTime;

        float volume = GetAverageVolume();
        if(volume > volThreshold && micTim > 0.5f) {
		    byte[] cmd = BTCommand.createSuperShootCmd();
            IOSProxy.SendCommand(cmd);
            micTim = 0;
        }
	}
    
    private float GetAverageVolume() {
        float volume = 0;
        // Without a microphone the clip is never assigned, so this early return also keeps GetData
        // from being called on it.
        if (!micConnected) {
            return volume;
        }
        // Reads the last SAMPLE_CNT samples recorded before the microphone's position in the
        // looping clip. If they sum to zero, it uses the source's output data instead.
        goAudioSource.clip.GetData(data,Mathf.Max(0, Microphone.GetPosition(Microphone.devices[0]) - SAMPLE_CNT));
        // At 44100 Hz the 128 samples cover about 2.9 ms. When the position is below 128, reading
        // begins at sample 0 instead.
        foreach(float inputDataLevel in data) {
            volume += Mathf.Abs(inputDataLevel);
        }
        if (volume == 0) {
            goAudioSource.GetOutputData(data,0);
            foreach(float inputDataLevel in data) {
                volume += Mathf.Abs(inputDataLevel);
            }
        }
                    
        // Returns the mean absolute amplitude; for example, 128 samples of magnitude 0.1 give 12.8
        // / 128 = 0.1.
        return volume / SAMPLE_CNT;
    }


}
